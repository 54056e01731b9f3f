/*
 * A WPF editor control for an OptionDigitalInputAndFunctionType1OnlyToggleWorkMode, with one combo
 * box for the rising edge and one for the falling edge. Each combo lists WorkModeEventCommands
 * values taken from the option's DicRising or DicFalling dictionary. BindOption stores the option,
 * sets both labels from CommonEntries.ActionOn, fills both combos and preselects the option's
 * current choices. Each combo's SelectionChanged handler writes the chosen key back into
 * SelectedRisingOption or SelectedFallingOption. Bind passes only matching options on and logs the
 * rest, while Unbind detaches the combo sources, the DataContext and the option.
 */
using System;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.CommonEntries;

namespace FENTATIA.UI.Options
{
    public partial class DigitalInputAndFunctionType1OnlyToggleWorkMode : UserControl, IEditor
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The option being edited; it is null outside a Bind/Unbind pair, and both selection
        /// handlers write into it.
        /// </summary>
        private OptionDigitalInputAndFunctionType1OnlyToggleWorkMode _currentOption;

        public DigitalInputAndFunctionType1OnlyToggleWorkMode()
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

        public void Unbind()
        {
            // The sources are cleared while _currentOption is still set; if this raises
            // SelectionChanged, the handlers return on the null SelectedValue.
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
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            var optionDigitalInputAndFunctionType1OnlyToggleWorkMode = objToEdit as OptionDigitalInputAndFunctionType1OnlyToggleWorkMode;
            if (optionDigitalInputAndFunctionType1OnlyToggleWorkMode != null)
            {
                BindOption(optionDigitalInputAndFunctionType1OnlyToggleWorkMode);
            }
            else
            {
                // Only a warning is logged, so any option bound earlier stays in place.
                Logger.Warn("OptionDigitalInputAndFunctionType1OnlyToggleWorkMode: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionDigitalInputAndFunctionType1OnlyToggleWorkMode optionDigitalInputAndFunctionType1OnlyToggleWorkMode)
        {
            // Assigned first, because the ItemsSource and SelectedValue assignments below can
            // raise SelectionChanged, and the handlers write into _currentOption.
            _currentOption = optionDigitalInputAndFunctionType1OnlyToggleWorkMode;

            lblRising.Content = CommonEntries.ActionOn.Rising;
            lblFalling.Content = CommonEntries.ActionOn.Falling;
            /* SelectedValuePath e DisplayMemberPath sono dovuti al fatto che DicRising e DicFalling sono Dictionary<WorkModeEventCommands, string>, che diventa KeyValuePair in binding */
            cmbRising.SelectedValuePath = "Key";
            cmbRising.DisplayMemberPath = "Value";
            cmbRising.ItemsSource = _currentOption.DicRising;
            // With SelectedValuePath "Key", WPF selects the KeyValuePair whose Key equals
            // SelectedRisingOption; the SelectionChanged this raises stores that same value, so
            // the option is unchanged.
            cmbRising.SelectedValue = _currentOption.SelectedRisingOption;

            // The falling combo is set up the same way but from the separate DicFalling
            // dictionary, so its list and its selection are independent of the rising combo.
            cmbFalling.SelectedValuePath = "Key";
            cmbFalling.DisplayMemberPath = "Value";
            cmbFalling.ItemsSource = _currentOption.DicFalling;
            cmbFalling.SelectedValue = _currentOption.SelectedFallingOption;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
            #region Labels
            #endregion
        }

        public EditorUiRequirements UiRequirements { get { return EditorUiRequirements.None; } }

        private void cmbFalling_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns while nothing is selected, for example during clearing, because casting a
            // null SelectedValue to the enum would throw.
            if (cmbFalling.SelectedValue == null || cmbFalling.SelectedValue == null)
                return;
            // SelectedValue is the dictionary key, so it can be cast straight to
            // WorkModeEventCommands.
            _currentOption.SelectedFallingOption = (WorkModeEventCommands)cmbFalling.SelectedValue;
        }

        private void cmbRising_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This is the same guard as the falling handler, applied to the rising combo.
            if (cmbRising.SelectedValue == null || cmbRising.SelectedValue == null)
                return;
            _currentOption.SelectedRisingOption = (WorkModeEventCommands)cmbRising.SelectedValue;
        }

        public void Execute(IEditorAction action)
        {
        }
    }
}
