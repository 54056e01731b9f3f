/*
 * Edits a ModSHJEMOption in a WPF control: Bind makes the option the DataContext and attaches the
 * shared routing-module list to the combo box, and Execute handles two editor actions. One action
 * refills that list for a network; the other stores the wizard view model and preselects its
 * parent module. Unbind writes the chosen routing module back into the wizard view model before
 * clearing everything. The spin edits show converted timing values in companion labels, and their
 * rows are visible only in debug mode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Options.WirelessModule.EditorActions;

namespace FENTATIA.UI.Options.WirelessModule
{
    /// <summary>
    /// Interaction logic for options module SHJEM
    /// </summary>
    public partial class SHJEMOptionModule : UserControl, IEditor
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set by BindOption and returned by BoundElement; Unbind clears it to null.
        /// </summary>
        private ModSHJEMOption _currentOption;

        /// <summary>
        /// Held from a GetWizardViewModel action until Unbind. Only when it is set does Unbind copy
        /// the selected routing module back.
        /// </summary>
        private GetWizardViewModel setViewModel;

        /// <summary>
        /// edit item source combobox storage area
        /// </summary>
        private ObservableCollection<KeyValuePair<int, string>> ComboItems { get; set; }

        /// <summary>
        /// common costructor
        /// </summary>
        public SHJEMOptionModule()
        {
            InitializeComponent();

            // Created once and kept across Bind/Unbind cycles. WirelessUtils.RefreshRouteComboBox
            // fills it in place, so the bound combo box picks up the changes.
            ComboItems = new ObservableCollection<KeyValuePair<int, string>>();

            LocalizeComponent();

            // Fills the converted-value labels from the spinners' starting values, so they show a
            // value before any edit.
            UpdateSpinEditValue(spnConfigurationRepeatTime);
            UpdateSpinEditValue(spnConfigurationListenTime);
            UpdateSpinEditValue(spnDiagnosticRepeatTime);
            UpdateSpinEditValue(spnOrphanRepeatTime);

            // The timing, fast analogue refresh and transmit power rows are shown only in debug
            // mode; otherwise they are collapsed and take no layout space.
            if (Installation.GetInstance().IsDebugMode)
            {
                lblConfigurationRepeatTime.Visibility = Visibility.Visible;
                stkConfigurationRepeatTime.Visibility = Visibility.Visible;
                lblConfigurationListenTime.Visibility = Visibility.Visible;
                stkConfigurationListenTime.Visibility = Visibility.Visible;
                lblDiagnosticRepeatTime.Visibility = Visibility.Visible;
                stkDiagnosticRepeatTime.Visibility = Visibility.Visible;
                lblOrphanRepeatTime.Visibility = Visibility.Visible;
                stkOrphanRepeatTime.Visibility = Visibility.Visible;
                lblFastAnalogueRefreshTime.Visibility = Visibility.Visible;
                spnFastAnalogueRefreshTime.Visibility = Visibility.Visible;
                ucTxRadioPower.Visibility = Visibility.Visible;
                lblTxRadioPower.Visibility = Visibility.Visible;
            }
            else
            {
                lblConfigurationRepeatTime.Visibility = Visibility.Collapsed;
                stkConfigurationRepeatTime.Visibility = Visibility.Collapsed;
                lblConfigurationListenTime.Visibility = Visibility.Collapsed;
                stkConfigurationListenTime.Visibility = Visibility.Collapsed;
                lblDiagnosticRepeatTime.Visibility = Visibility.Collapsed;
                stkDiagnosticRepeatTime.Visibility = Visibility.Collapsed;
                lblOrphanRepeatTime.Visibility = Visibility.Collapsed;
                stkOrphanRepeatTime.Visibility = Visibility.Collapsed;
                lblFastAnalogueRefreshTime.Visibility = Visibility.Collapsed;
                spnFastAnalogueRefreshTime.Visibility = Visibility.Collapsed;
                ucTxRadioPower.Visibility = Visibility.Collapsed;
                lblTxRadioPower.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// localize lables
        /// </summary>
        private void LocalizeComponent()
        {
            lblReleModuleForRouting.Content = UILabels.ModuleForRouting.Localize();
            lbNumberOfVariables.Content = UILabels.NumberOfVariables.Localize();
            lbTriggerWindowKwh.Content = UILabels.TriggerWindowKwh.Localize(); ;
            lbTriggerWindowW.Content = UILabels.TriggerWindowW.Localize(); ;
            lbTriggerWindowV.Content = UILabels.TriggerWindowV.Localize(); ;
            lbTriggerWindowA.Content = UILabels.TriggerWindowA.Localize(); ;
            expHeader.Text = UILabels.AdvancedSettings.Localize();
            lbTriggerWindowKwh.Content = UILabels.TriggerWindowKwh.Localize(); ;
            lbTriggerWindowW.Content = UILabels.TriggerWindowW.Localize(); ;
            lbTriggerWindowV.Content = UILabels.TriggerWindowV.Localize(); ;
            lbTriggerWindowA.Content = UILabels.TriggerWindowA.Localize(); ;
            lblConfigurationRepeatTime.Content = UILabels.ConfigurationRepeatTimeSec.Localize(); ;
            lblConfigurationListenTime.Content = UILabels.ConfigurationListenTimeMsec.Localize(); ;
            lblDiagnosticRepeatTime.Content = UILabels.DiagnosticRepeatTimeSec.Localize(); ;
            lblOrphanRepeatTime.Content = UILabels.OrphanRepeatTimeSec.Localize(); ;
            lblFastAnalogueRefreshTime.Content = UILabels.FastAnalogueRefreshTimeMin.Localize(); ;
            lblTxRadioPower.Content = UILabels.TransmissionPower.Localize();
        }

        #region IEditor

        /// <summary>
        /// pass returning object
        /// </summary>
        public FENTATIA.ObjectModel.Interfaces.IEditable BoundElement
        {
            get
            {
                // Null before the first Bind and after Unbind.
                return _currentOption;
            }
        }

        /// <summary>
        /// unbind outing
        /// </summary>
        public void Unbind()
        {
            // Reads the combo selection into the wizard view model before Reset and before
            // ItemsSource is cleared further down. If nothing is selected, the stored parent id is
            // left as it was.
            if (setViewModel != null)
            {
                if (cbRoutingModule.SelectedValue != null)
                {
                    // The cast expects SelectedValue to be an int key, matching the int keys in
                    // ComboItems.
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

        /// <summary>
        /// bind from outside
        /// </summary>
        /// <param name="objToEdit"></param>
        public void Bind(FENTATIA.ObjectModel.Interfaces.IEditable objToEdit)
        {
            // Any other type is only logged, and the current binding is kept.
            if (objToEdit is ModSHJEMOption modSHEMOption)
            {
                BindOption(modSHEMOption);
            }
            else
            {
                Logger.Warn("ModSHJEMOption: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// bind Option EM Sensor
        /// </summary>
        /// <param name="optEmSensor"></param>
        public void BindOption(ModSHJEMOption optEmSensor)
        {
            _currentOption = optEmSensor;
            DataContext = optEmSensor;
            // Reattaches the same shared list. Its contents come from the most recent
            // UserChangeAttachedNetwork action, not from the option being bound.
            cbRoutingModule.ItemsSource = ComboItems;
        }
        public event EventHandler<StateChangedEventArgs> StateChanged;

        public EditorUiRequirements UiRequirements
        {
            // This editor asks for no extra UI from its host.
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        /// execute outside event
        /// </summary>
        /// <param name="action"></param>
        public void Execute(IEditorAction action)
        {
            // Only this action and GetWizardViewModel are handled; any other action is ignored.
            if (action is UserChangeAttachedNetwork)
            {
                var modifyAction = action as UserChangeAttachedNetwork;
                // Rebuilds the routing choices for the newly selected network, passing the current
                // module id to RefreshRouteComboBox.
                WirelessUtils.RefreshRouteComboBox(modifyAction.SelectedNetwork, ComboItems, modifyAction.CurrentModuleId);
                return;
            }

            if (action is GetWizardViewModel)
            {
                setViewModel = action as GetWizardViewModel;
                // The routing module is preselected only when a parent id is stored; otherwise the
                // selection is left unchanged.
                if (setViewModel.CurrentViewModel.WirelessParentId.HasValue)
                {
                    cbRoutingModule.SelectedValue = setViewModel.CurrentViewModel.WirelessParentId.Value;
                }
            }
        }
        #endregion

        /// <summary>
        /// spin edit value changed events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spin_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Senders that are not SpinEdit controls are ignored.
            if (sender is DevExpress.Xpf.Editors.SpinEdit)
            {
                UpdateSpinEditValue(sender as DevExpress.Xpf.Editors.SpinEdit);
            }
        }

        /// <summary>
        /// update the label that shows the converted spin edit value
        /// </summary>
        /// <param name="senderSpin"></param>
        private void UpdateSpinEditValue(DevExpress.Xpf.Editors.SpinEdit senderSpin)
        {
            // The value is truncated toward zero by the int casts below, so 3.7 is handled as 3.
            var value = Convert.ToDouble(senderSpin.Value);
            // Chooses the formula by control name. A spinner whose name matches none of these four
            // leaves every label unchanged, so renaming a spinner in XAML silently stops its label
            // updating.
            if (senderSpin.Name.Equals("spnConfigurationRepeatTime"))
            {
                // Steps of 2.5 seconds starting at 2.5, so 0 gives "2.5 (s)" and 3 gives 3 * 2.5 +
                // 2.5 = "10 (s)".
                lblOptConfigurationRepeatTime.Content = (((int)value * 2.5 + 2.5).ToString() + " (s)");
            }

            else if (senderSpin.Name.Equals("spnConfigurationListenTime"))
            {
                // A fixed 50 ms offset, so 10 gives "60 (msec)".
                lblOptConfigurationListenTime.Content = (((int)value + 50).ToString() + " (msec)");
            }

            else if (senderSpin.Name.Equals("spnDiagnosticRepeatTime"))
            {
                // Steps of 8 seconds starting at 8, so 0 gives "8 (s)" and 4 gives (4 + 1) * 8 =
                // "40 (s)".
                lblOptDiagnosticRepeatTime.Content = (((int)value +1) * 8).ToString() + " (s)";
            }

            else if (senderSpin.Name.Equals("spnOrphanRepeatTime"))
            {
                // Same formula as the diagnostic time: 2 gives (2 + 1) * 8 = "24 (s)".
                lblOptOrphanRepeatTime.Content = (((int)value + 1) * 8).ToString() + " (s)";
            }
        }
    }
}
