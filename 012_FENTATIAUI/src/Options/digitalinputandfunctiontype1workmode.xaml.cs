/*
 * Edits the rising- and falling-edge commands of an OptionDigitalInputAndFunctionType1WorkMode in
 * a WPF user control. Bind passes only that option type on to BindOption, which keeps it, fills
 * two combo boxes from its key/value lists and preselects the stored commands. The selection
 * handlers write each chosen key back into the option as a WorkModeEventCommands value, and Unbind
 * detaches the lists and drops the option.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for DigitalInputAndFunctionType1WorkMode.xaml
    /// </summary>
    public partial class DigitalInputAndFunctionType1WorkMode : UserControl, IEditor
    {
        /// <summary>
        /// Option under edit; null before the first successful Bind and after Unbind.
        /// </summary>
        OptionDigitalInputAndFunctionType1WorkMode _currentOption;

        public DigitalInputAndFunctionType1WorkMode()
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
        /// The combo lists are emptied while the option is still set; a selection change raised by
        /// that finds a null SelectedValue and returns without writing.
        /// </summary>
        public void Unbind()
        {
            cmbRising.DataContext = null;
            cmbRising.ItemsSource = null;

            cmbFalling.DataContext = null;
            cmbFalling.ItemsSource = null;

            DataContext = null;
            _currentOption = null;

            cmbRising.ItemsSource = null;
            cmbRising.SelectedValue = null;
            cmbRising.ItemsSource = null;
            cmbRising.SelectedValue = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// The as cast gives null for a null argument and for any other IEditable type; either way
        /// only a warning is logged and any earlier binding stays.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            OptionDigitalInputAndFunctionType1WorkMode option = objToEdit as OptionDigitalInputAndFunctionType1WorkMode;

            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("OptionDigitalInputAndFunctionType1WorkMode: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// The option is stored first, so selection events raised while the combos are filled
        /// already have a target.
        /// </summary>
        public void BindOption(OptionDigitalInputAndFunctionType1WorkMode optionDigitalInputAndFunctionType1WorkMode)
        {
            _currentOption = optionDigitalInputAndFunctionType1WorkMode;

            lblRising.Content = FENTATIA.Localization.Keys.Wizards.CommonEntries.ActionOn.Rising;
            lblFalling.Content = FENTATIA.Localization.Keys.Wizards.CommonEntries.ActionOn.Falling;


            // Rising
            cmbRising.SelectedValuePath = "Key";
            cmbRising.DisplayMemberPath = "Value";
            // Items go in before SelectedValue, which is matched against each item's Key; a stored
            // command with no matching key leaves the combo unselected.
            cmbRising.ItemsSource = _currentOption.DicRising;
            cmbRising.SelectedValue = _currentOption.SelectedRisingOption;//filling the combobox according to the current work mode

            cmbFalling.SelectedValuePath = "Key";
            cmbFalling.DisplayMemberPath = "Value";
            cmbFalling.ItemsSource = _currentOption.DicFalling;
            cmbFalling.SelectedValue = _currentOption.SelectedFallingOption;//filling the combobox according to the current work mode
        }

        public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {

        }

        public FENTATIA.Model.Common.EditorUiRequirements UiRequirements
        {
            get
            {
                return new FENTATIA.Model.Common.EditorUiRequirements();
            }
        }

        /// <summary>
        /// Unboxing a null SelectedValue into the enum would throw, so an empty selection is
        /// ignored.
        /// </summary>
        private void cmbFalling_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (cmbFalling.SelectedValue == null)
            {
                return;
            }

            if (cmbFalling.SelectedValue == null)
            {
                return;
            }

            _currentOption.SelectedFallingOption = (Model.Common.WorkModeEventCommands)cmbFalling.SelectedValue;
        }

        private void cmbRising_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (cmbRising.SelectedValue == null)
            {
                return;
            }

            if (cmbRising.SelectedValue == null)
            {
                return;
            }

            _currentOption.SelectedRisingOption = (Model.Common.WorkModeEventCommands)cmbRising.SelectedValue;
        }

        /// <summary>
        /// Editor actions are accepted and ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
