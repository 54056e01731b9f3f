/*
 * Diagnostics step of the add-module wizard. Before showing, it picks the one header that fits the
 * module's kind, binds it and the main grid, hands the wizard's diagnostic signals to the
 * diagnostic control and reports the module to the wizard. It also listens to the network combo so
 * a wireless module records its parent sub-master. Hiding undoes the option binding, the event
 * subscription and the data contexts, so each show and hide stays paired.
 */
using System.Windows;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddModule
{
    /// <summary>
    /// Interaction logic for Step40_Diagnostics.xaml
    /// </summary>
    public partial class Step40_Diagnostics : WizardStepPage
    {
        public Step40_Diagnostics()
        {
            InitializeComponent();

            // Uses a plain page view model; the module state comes from the wizard's
            // AddModuleViewModel.
            IPageViewModel = new BaseWizardPageViewModel();
            UIStepName = UILabels.DiagnosticSignals.ToLocalizationKey();

            IsCollapsable = false;
        }

        /// <summary>
        /// Casts the wizard's view model, so this page works only inside the add-module wizard.
        /// </summary>
        private AddModuleViewModel WizardViewModel
        {
            get
            {
                return (AddModuleViewModel)IWizardViewModel;
            }
        }

        protected override void OnBeforeShow()
        {
            // Cleared on every show, so a later cancel releases a Simple Dupline module's fast IO
            // unless multi-add is clicked again.
            this.WizardViewModel.IsMultiAddClicked = false;

            // All headers share grid row 0, so all but one must be collapsed; the LoRa header is
            // part of this reset as well.
            uwpModuleModbusTcpIpMasterHeader.Visibility = uwpModuleModbusRTUHeader.Visibility = uwpModuleHead.Visibility = uwpModuleSimpleDupHeader.Visibility = uwpModuleLoRaHeader.Visibility = Visibility.Collapsed;

            // Checks run in order, so a Modbus module gets the TCP/IP master header even if a
            // later check would also match. Simple Dupline and LoRa headers bind the main grid to
            // the view model, while the others bind it to the module.
            if (WizardViewModel.Module.PartNumber.IsVModuleModbus())
            {
                uwpModuleModbusTcpIpMasterHeader.Visibility = Visibility.Visible;
                uwpModuleModbusTcpIpMasterHeader.DataContext = WizardViewModel;
                this.grdMain.DataContext = WizardViewModel.Module;
                this.uwpModuleDiagnostic.Signals = WizardViewModel.DiagnosticSignals;
                this.IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
            }
            else if (WizardViewModel.Module.IsDriverDct() || WizardViewModel.Module.PartNumber.IsOldDriverDctRtu())
            {
                uwpModuleModbusRTUHeader.Visibility = Visibility.Visible;
                uwpModuleModbusRTUHeader.DataContext = WizardViewModel;
                this.grdMain.DataContext = WizardViewModel.Module;
                this.uwpModuleDiagnostic.Signals = WizardViewModel.DiagnosticSignals;
                this.IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
            }
            else if (WizardViewModel.Module.NetFamily == Model.Common.NetworkFamilies.SimpleDupline)
            {
                uwpModuleSimpleDupHeader.Visibility = Visibility.Visible;
                this.grdMain.DataContext = WizardViewModel;
                uwpModuleSimpleDupHeader.DataContext = WizardViewModel;
                this.uwpModuleDiagnostic.Signals = WizardViewModel.DiagnosticSignals;
                this.IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
            }
            else if (WizardViewModel.Module.NetFamily == NetworkFamilies.LoRa)
            {
                uwpModuleLoRaHeader.Visibility = Visibility.Visible;
                this.grdMain.DataContext = this.WizardViewModel;
                uwpModuleLoRaHeader.DataContext = WizardViewModel;
                this.uwpModuleDiagnostic.Signals = WizardViewModel.DiagnosticSignals;
                this.IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
            }
            else
            {
                uwpModuleHead.Visibility = Visibility.Visible;
                this.grdMain.DataContext = WizardViewModel.Module;
                uwpModuleHead.DataContext = WizardViewModel;
                uwpModuleHead.Module = WizardViewModel.Module;
                this.uwpModuleDiagnostic.Signals = WizardViewModel.DiagnosticSignals;
                this.IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
            }

            uwpModuleDiagnostic.BindOptions();
            uwpModuleDiagnostic.UpdateSignalsVisibility(true);
            // Subscribes to the generic header's combo even when another header is shown;
            // OnBeforeHide removes it so handlers don't pile up across visits.
            uwpModuleHead.cmbNetwork.SelectionChanged += cmbNetwork_SelectionChanged;
        }

        void cmbNetwork_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // For a wireless module with a chosen entry, looks up the view model's selected
            // network and stores its sub-master's UId as the wireless parent.
            if (this.WizardViewModel.Module.PartNumber.IsWirelessModule() == true && uwpModuleHead.cmbNetwork.SelectedValue != null)
            {
                WizardViewModel.WirelessParentId = Installation.NetRepos.GetNetwork(WizardViewModel.SelectedNetwork).SubMaster.UId;
            }
        }

        protected override void OnLocalizePage()
        {
            // Re-reads the step name when the page is localized again.
            this.UIStepName = UILabels.DiagnosticSignals.ToLocalizationKey();
        }

        protected override void OnBeforeHide()
        {
            uwpModuleDiagnostic.UnBindOptions();
            uwpModuleHead.cmbNetwork.SelectionChanged -= cmbNetwork_SelectionChanged;

            // Clearing these data contexts keeps hidden headers and the grid from holding the
            // module or view model between visits.
            uwpModuleModbusTcpIpMasterHeader.DataContext = uwpModuleModbusRTUHeader.DataContext = this.grdMain.DataContext = uwpModuleHead.DataContext = uwpModuleSimpleDupHeader.DataContext = null;
        }
    }
}
