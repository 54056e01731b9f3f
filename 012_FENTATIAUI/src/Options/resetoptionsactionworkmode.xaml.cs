/*
 * Edits the reset option applied on the rising edge and on the falling edge of an
 * OptionResetOptionsActionWorkMode, using two combo boxes whose labels are localized once at
 * construction. BindOption calls InitData on the option, keeps it, loads both combos from its
 * key/value lists with the stored values preselected, then runs UpdateStepValues.
 * UpdateStepValues, also run on every selection change, copies each non-null selection back as a
 * ResetOptions value and raises StateChanged with the option as sender.
 */
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using System.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for ResetOptionsActionWorkMode.xaml
    /// </summary>
    public partial class ResetOptionsActionWorkMode : UserControl, IEditor
    {
        /// <summary>
        /// Option under edit; null before the first successful Bind and after Unbind.
        /// </summary>
        OptionResetOptionsActionWorkMode _currentOption;

        public ResetOptionsActionWorkMode()
        {
            InitializeComponent();
            LocalizeComponent();
        }
        public IEditable BoundElement
        {
            get
            {
                return _currentOption;
            }
        }

        /// <summary>
        /// The lists are cleared while the option is still set; a selection change this triggers
        /// reaches UpdateStepValues with null selections, so nothing is copied.
        /// </summary>
        public void Unbind()
        {
            cmbRisingResetOption.DataContext = null;
            cmbRisingResetOption.ItemsSource = null;

            cmbFallingResetOption.DataContext = null;
            cmbFallingResetOption.ItemsSource = null;

            DataContext = null;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            OptionResetOptionsActionWorkMode option = objToEdit as OptionResetOptionsActionWorkMode;

            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("OptionResetOptionsActionWorkMode: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// InitData runs on the option before its lists are read, and the field is set before the
        /// combos are filled so the selection handlers already have a target.
        /// </summary>
        public void BindOption(OptionResetOptionsActionWorkMode optionRollerblindWindowWorkMode)
        {
            optionRollerblindWindowWorkMode.InitData();
            _currentOption = optionRollerblindWindowWorkMode;


            // Rising Edge
            cmbRisingResetOption.SelectedValuePath = "Key";
            cmbRisingResetOption.DisplayMemberPath = "Value";
            cmbRisingResetOption.ItemsSource = _currentOption.DicRisingEdgeOptions;
            cmbRisingResetOption.SelectedValue = _currentOption.SelectedRisingEdgeOptions;			      //filling the combobox according to the current work mode

            // Falling Edge
            cmbFallingResetOption.SelectedValuePath = "Key";
            cmbFallingResetOption.DisplayMemberPath = "Value";
            cmbFallingResetOption.ItemsSource = _currentOption.DicFallingEdgeOptions;
            cmbFallingResetOption.SelectedValue = _currentOption.SelectedFallingEdgeOptions;			     //filling the combobox according to the current work mode

            // Pushes the initial selections back into the option and signals StateChanged once
            // binding is complete, even if no selection changed.
            UpdateStepValues();
        }
        public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
            lblRisingResetOption.Content = FENTATIA.UI.Common.UILabels.EventOnRising.Localize();
            lblFallingResetOption.Content = FENTATIA.UI.Common.UILabels.EventOnFalling.Localize();
        }

        /// <summary>
        /// A selection stays null when the stored value matches no key, and unboxing null into
        /// ResetOptions would throw, so that edge is left unchanged.
        /// </summary>
        private void UpdateStepValues()
        {
            if (cmbRisingResetOption.SelectedValue != null)
            {
                _currentOption.SelectedRisingEdgeOptions = (FENTATIA.Model.Common.ResetOptions)cmbRisingResetOption.SelectedValue;
            }

            if (cmbFallingResetOption.SelectedValue != null)
            {
                _currentOption.SelectedFallingEdgeOptions = (FENTATIA.Model.Common.ResetOptions)cmbFallingResetOption.SelectedValue;
            }

            // The event fires on each call, whether or not a value was copied; the null check
            // covers the case of no subscribers.
            if (StateChanged != null)
            {
                StateChanged(_currentOption, new StateChangedEventArgs());
            }
        }

        private void cmbRisingResetOption_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            UpdateStepValues();
        }

        private void cmbFallingResetOption_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            UpdateStepValues();
        }

        /// <summary>
        /// Each read returns a new default instance.
        /// </summary>
        public EditorUiRequirements UiRequirements
        {
            get
            {
                return new EditorUiRequirements();
            }
        }

        /// <summary>
        /// Editor actions are ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
