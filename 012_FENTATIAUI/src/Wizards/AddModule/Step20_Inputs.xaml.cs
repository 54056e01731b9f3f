/*
 * Shows the input-signals step of the add-module wizard. On show it collapses five header controls
 * and picks one from the module's kind: virtual Modbus, DCT driver, Simple Dupline, LoRa, or the
 * generic head. It binds that header and the main grid to the wizard view model, gives the
 * wizard's input signals to the inputs control, and sends ActionSetModuleInfo through the wizard
 * so other parts can show the module. On hide it unbinds options, detaches the network handler and
 * clears data contexts, so each show must be matched by a hide.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.TextFormatting;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core;

namespace FENTATIA.UI.Wizards.AddModule
{
    /// <summary>
    /// Interaction logic for Step20_Inputs.xaml
    /// </summary>
    public partial class Step20_Inputs : WizardStepPage
    {
        /// <summary>
        /// The step title comes from a localization key, and the page cannot be collapsed.
        /// </summary>
        public Step20_Inputs()
        {
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            UIStepName = FENTATIA.Localization.Keys.Wizards.CommonEntries.InputSignals;
            IsCollapsable = false;
        }

        /// <summary>
        /// Throws InvalidCastException if the page is hosted by a wizard whose view model is not
        /// AddModuleViewModel.
        /// </summary>
        private AddModuleViewModel WizardViewModel => (AddModuleViewModel)IWizardViewModel;

        protected override void OnBeforeShow()
        {
            // Resets the flag on every show, so it never carries over from an earlier visit to the
            // page.
            WizardViewModel.IsMultiAddClicked = false;

            // Collapsing every header first makes sure only the chosen branch's header is visible,
            // even when the page is shown again for a different module.
            uwpModuleHead.Visibility = Visibility.Collapsed;
            uwpModuleModbusTcpIpMasterHeader.Visibility = Visibility.Collapsed;
            uwpModuleModbusRTUHeader.Visibility = Visibility.Collapsed;
            uwpModuleSimpleDupHeader.Visibility = Visibility.Collapsed;
            uwpModuleLoRaHeader.Visibility = Visibility.Collapsed;

            // The tests run in order and the first match wins, so a module that would pass more
            // than one test gets the earlier header.
            if (WizardViewModel.Module.PartNumber.IsVModuleModbus())
            {
                uwpModuleModbusTcpIpMasterHeader.Visibility = Visibility.Visible;
                grdMain.DataContext = WizardViewModel;
                uwpModuleModbusTcpIpMasterHeader.DataContext = WizardViewModel;
                uwpModuleInputs.Signals = WizardViewModel.InputSignals;
                IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
            }
            else if (WizardViewModel.Module.IsDriverDct() || WizardViewModel.Module.PartNumber.IsOldDriverDctRtu())
            {
                uwpModuleModbusRTUHeader.Visibility = Visibility.Visible;
                grdMain.DataContext = WizardViewModel;
                uwpModuleModbusRTUHeader.DataContext = WizardViewModel;
                uwpModuleInputs.Signals = WizardViewModel.InputSignals;
                IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
            }
            else if (WizardViewModel.Module.NetFamily == NetworkFamilies.SimpleDupline)
            {
                uwpModuleSimpleDupHeader.Visibility = Visibility.Visible;
                grdMain.DataContext = WizardViewModel;
                uwpModuleSimpleDupHeader.DataContext = WizardViewModel;
                uwpModuleInputs.Signals = WizardViewModel.InputSignals;
                IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
            }
            else if (WizardViewModel.Module.NetFamily == NetworkFamilies.LoRa)
            {
                uwpModuleLoRaHeader.Visibility = Visibility.Visible;
                grdMain.DataContext = WizardViewModel;
                uwpModuleLoRaHeader.DataContext = WizardViewModel;
                uwpModuleInputs.Signals = WizardViewModel.InputSignals;
                IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
            }
            else
            {
                // Only the generic head is also given the Module itself, in addition to its data
                // context.
                uwpModuleHead.Visibility = Visibility.Visible;
                grdMain.DataContext = WizardViewModel;
                uwpModuleHead.DataContext = WizardViewModel;
                uwpModuleHead.Module = WizardViewModel.Module;
                uwpModuleInputs.Signals = WizardViewModel.InputSignals;
                IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
            }

            // Runs after every branch has assigned Signals, so the options bind against the
            // current input list.
            uwpModuleInputs.BindOptions();
            uwpModuleInputs.UpdateSignalsVisibility(true);

            // The handler is attached to the generic head's combo on every show, even when that
            // head is collapsed. The -= in OnBeforeHide removes one copy per hide.
            uwpModuleHead.cmbNetwork.SelectionChanged += cmbNetwork_SelectionChanged;
        }

        private void cmbNetwork_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Acts only for wireless part numbers with a selected network. The wireless parent
            // becomes the UId of that network's SubMaster, looked up by SelectedNetwork.
            if (WizardViewModel.Module.PartNumber.IsWirelessModule() && uwpModuleHead.cmbNetwork.SelectedValue != null)
            {
                WizardViewModel.WirelessParentId = FENTATIA.Model.Installation.Installation.GetInstance().NetRepos.GetNetwork(WizardViewModel.SelectedNetwork).SubMaster.UId;
            }
        }

        protected override void OnLocalizePage()
        {
            // Sets the step name again so a language change updates the title.
            UIStepName = FENTATIA.Localization.Keys.Wizards.CommonEntries.InputSignals;
        }

        protected override void OnBeforeHide()
        {
            uwpModuleInputs.UnBindOptions();
            uwpModuleHead.cmbNetwork.SelectionChanged -= cmbNetwork_SelectionChanged;

            uwpModuleModbusTcpIpMasterHeader.DataContext = null;
            uwpModuleModbusRTUHeader.DataContext = null;
            grdMain.DataContext = null;
            uwpModuleHead.DataContext = null;
            uwpModuleSimpleDupHeader.DataContext = null;
        }
    }
}
