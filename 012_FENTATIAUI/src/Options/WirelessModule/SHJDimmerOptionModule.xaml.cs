/*
 * Edits a wireless dimmer option in a WPF user control. Bind makes the option the DataContext and
 * points the routing combo at ComboItems, a list created once and then refilled in place. Execute
 * handles editor actions: it refills that list from the chosen network through WirelessUtils, or
 * it keeps the wizard view model and preselects the parent module. Unbind writes the chosen parent
 * back into that view model, resets it and clears every binding. Spin edits for timing values show
 * their converted seconds or milliseconds in labels beside them, and those timing controls are
 * visible only in debug mode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Options.WirelessModule.EditorActions;

namespace FENTATIA.UI.Options.WirelessModule
{
    public partial class SHJDimmerOptionModule : UserControl, IEditor
    {
        static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set by BindOption and returned as BoundElement; it is null while no option is bound.
        /// </summary>
        private ModSHJDimmerOption _currentOption;

        /// <summary>
        /// Wizard view model received through Execute; Unbind uses it to store the selected routing
        /// parent and then drops it.
        /// </summary>
        private GetWizardViewModel setViewModel;

        public SHJDimmerOptionModule()
        {
            InitializeComponent();
            // Created once, before any Bind, so the combo always receives the same collection and
            // later refills by RefreshRouteComboBox show up without reassigning ItemsSource.
            ComboItems = new ObservableCollection<KeyValuePair<int, string>>();

            LocalizeComponent();

            // Fills the converted-time labels from the spin values present after
            // InitializeComponent, so the labels show a value before any edit.
            UpdateSpinEditValue(spnConfigurationRepeatTime);
            UpdateSpinEditValue(spnConfigurationListenTime);
            UpdateSpinEditValue(spnDiagnosticRepeatTime);
            UpdateSpinEditValue(spnOrphanRepeatTime);

            // Timing, refresh and transmission power controls are shown only in debug mode;
            // otherwise both their labels and editors are collapsed so they take no layout space.
            if (FENTATIA.Model.Installation.Installation.GetInstance().IsDebugMode)
            {
                lblConfigurationRepeatTime.Visibility = System.Windows.Visibility.Visible;
                stkConfigurationRepeatTime.Visibility = System.Windows.Visibility.Visible;
                lblConfigurationListenTime.Visibility = System.Windows.Visibility.Visible;
                stkConfigurationListenTime.Visibility = System.Windows.Visibility.Visible;
                lblDiagnosticRepeatTime.Visibility = System.Windows.Visibility.Visible;
                stkDiagnosticRepeatTime.Visibility = System.Windows.Visibility.Visible;
                lblOrphanRepeatTime.Visibility = System.Windows.Visibility.Visible;
                stkOrphanRepeatTime.Visibility = System.Windows.Visibility.Visible;
                lblFastAnalogueRefreshTime.Visibility = System.Windows.Visibility.Visible;
                spnFastAnalogueRefreshTime.Visibility = System.Windows.Visibility.Visible;
                ucTxRadioPower.Visibility = System.Windows.Visibility.Visible;
                lblTxRadioPower.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                lblConfigurationRepeatTime.Visibility = System.Windows.Visibility.Collapsed;
                stkConfigurationRepeatTime.Visibility = System.Windows.Visibility.Collapsed;
                lblConfigurationListenTime.Visibility = System.Windows.Visibility.Collapsed;
                stkConfigurationListenTime.Visibility = System.Windows.Visibility.Collapsed;
                lblDiagnosticRepeatTime.Visibility = System.Windows.Visibility.Collapsed;
                stkDiagnosticRepeatTime.Visibility = System.Windows.Visibility.Collapsed;
                lblOrphanRepeatTime.Visibility = System.Windows.Visibility.Collapsed;
                stkOrphanRepeatTime.Visibility = System.Windows.Visibility.Collapsed;
                lblFastAnalogueRefreshTime.Visibility = System.Windows.Visibility.Collapsed;
                spnFastAnalogueRefreshTime.Visibility = System.Windows.Visibility.Collapsed;
                ucTxRadioPower.Visibility = System.Windows.Visibility.Collapsed;
                lblTxRadioPower.Visibility = System.Windows.Visibility.Collapsed;
            }

        }

        void LocalizeComponent()
        {

            lblReleModuleForRouting.Content = UILabels.ModuleForRouting.Localize();
            rbDisableAnalogueVariables.Content = rbDisableAnalogueVariables.ToolTip = UILabels.None.Localize();
            lbNumberOfVariables.Content = UILabels.NumberOfVariables.Localize();

            lbTriggerWindowKwh.Content = UILabels.TriggerWindowKwh.Localize();
            lbTriggerWindowW.Content = UILabels.TriggerWindowW.Localize();
            lbTriggerWindowV.Content = UILabels.TriggerWindowV.Localize();
            lbTriggerWindowA.Content = UILabels.TriggerWindowA.Localize();

            expHeader.Text = UILabels.AdvancedSettings.Localize();

            lbTriggerWindowKwh.Content = UILabels.TriggerWindowKwh.Localize();
            lbTriggerWindowW.Content = UILabels.TriggerWindowW.Localize();
            lbTriggerWindowV.Content = UILabels.TriggerWindowV.Localize();
            lbTriggerWindowA.Content = UILabels.TriggerWindowA.Localize();


            lblConfigurationRepeatTime.Content = UILabels.ConfigurationRepeatTimeSec.Localize();
            lblConfigurationListenTime.Content = UILabels.ConfigurationListenTimeMsec.Localize();

            lblDiagnosticRepeatTime.Content = UILabels.DiagnosticRepeatTimeSec.Localize();
            lblOrphanRepeatTime.Content = UILabels.OrphanRepeatTimeSec.Localize();

            lblFastAnalogueRefreshTime.Content = UILabels.FastAnalogueRefreshTimeMin.Localize();
            lblTxRadioPower.Content = UILabels.TransmissionPower.Localize();

            lblWirelessFailStateTOut.Content = UILabels.FailStateOutTimeMin.Localize();
        }

        #region IEditor implementation

        public void Unbind()
        {
            // Without a wizard view model there is nowhere to store the routing choice, so only
            // the local state is cleared.
            if (setViewModel != null)
            {
                // The parent is copied before ItemsSource is cleared below; a null selection
                // leaves the stored WirelessParentId as it was. The cast expects the selected
                // value to be the int key of a combo item.
                if (cbRoutingModule.SelectedValue != null)
                {
                    setViewModel.CurrentViewModel.WirelessParentId = (int)cbRoutingModule.SelectedValue;
                }
                setViewModel.Reset();
                setViewModel = null;
            }

            _currentOption = null;
            DataContext = null;
            cbRoutingModule.ItemsSource = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            // Any other type, or null, is only logged as a warning and the current binding stays
            // unchanged.
            var optEmSensor = objToEdit as ModSHJDimmerOption;
            if (optEmSensor != null) BindOption(optEmSensor);
            else Logger.Warn("ModSHJDimmerOption: richiesto bind di elemento non di tipo opzione.");
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void BindOption(ModSHJDimmerOption optEmSensor)
        {
            _currentOption = optEmSensor;

            DataContext = optEmSensor;

            // The combo is attached here rather than in the constructor, and Unbind detaches it
            // again.
            cbRoutingModule.ItemsSource = ComboItems;
        }

        private ObservableCollection<KeyValuePair<int, string>> ComboItems { get; set; }

        public void Execute(IEditorAction action)
        {
            if (action is UserChangeAttachedNetwork)
            {
                var changeNetwork = action as UserChangeAttachedNetwork;
                // Rebuilds the routing choices for the newly selected network, leaving out the
                // module being edited.
                WirelessUtils.RefreshRouteComboBox(changeNetwork.SelectedNetwork, ComboItems, changeNetwork.CurrentModuleId);
            }
            else if (action is GetWizardViewModel)
            {
                setViewModel = action as GetWizardViewModel;
                // Preselects the parent already recorded in the wizard; with no recorded parent
                // the combo selection is left as it is. An item is selected only if ComboItems
                // already holds that id.
                if (setViewModel.CurrentViewModel.WirelessParentId.HasValue) cbRoutingModule.SelectedValue = setViewModel.CurrentViewModel.WirelessParentId.Value;
            }
        }

        public IEditable BoundElement => _currentOption;

        #endregion IEditor implementation

        #region SpinEdit - permette di aggiornare il tempo in secondi

        private void spin_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Any sender that is not a SpinEdit is ignored.
            if (sender is DevExpress.Xpf.Editors.SpinEdit) UpdateSpinEditValue(sender as DevExpress.Xpf.Editors.SpinEdit);
        }

        private void UpdateSpinEditValue(DevExpress.Xpf.Editors.SpinEdit senderSpin)
        {
            // The value is truncated to an int before each formula, so 3.7 counts as 3.
            var val = Convert.ToDouble(senderSpin.Value);
            // Examples: configuration repeat 3 gives 3*2.5+2.5 = 10 (s); listen 10 gives 10+50 =
            // 60 (msec); diagnostic or orphan repeat 2 gives (2+1)*8 = 24 (s). The spin is matched
            // by its exact Name, so any other spin leaves every label unchanged.
            if (senderSpin.Name.Equals("spnConfigurationRepeatTime")) lblOptConfigurationRepeatTime.Content = ((int)val * 2.5 + 2.5).ToString() + " (s)";
            else if (senderSpin.Name.Equals("spnConfigurationListenTime")) lblOptConfigurationListenTime.Content = ((int)val + 50).ToString() + " (msec)";
            else if (senderSpin.Name.Equals("spnDiagnosticRepeatTime")) lblOptDiagnosticRepeatTime.Content = (((int)val + 1) * 8).ToString() + " (s)";
            else if (senderSpin.Name.Equals("spnOrphanRepeatTime")) lblOptOrphanRepeatTime.Content = (((int)val + 1) * 8).ToString() + " (s)";
        }

        #endregion
    }
}
