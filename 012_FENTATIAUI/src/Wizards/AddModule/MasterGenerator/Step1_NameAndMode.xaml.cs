/*
 * A wizard step that lets the user set up a master generator module: it picks which property
 * panels to show from a part-number string, binds them to the wizard's view model, and offers a
 * two-entry work-mode combo. The constructor stores the part-number string and localizes the
 * labels. OnBeforeShow fills the mode combo, selects an entry from the module's current mode, and
 * shows and binds the panels. It then binds the wireless or LoRa settings and sends the module to
 * the wizard view model as an action. OnBeforeHide writes the chosen mode back to the module and
 * clears the panels' data contexts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.AddModule.MasterGenerator
{
    /// <summary>
    /// Interaction logic for Step1_NameAndMode.xaml
    /// </summary>
    public partial class Step1_NameAndMode : WizardStepPage
    {
        /// <summary>
        /// Fetches the singleton on every access; this page reads it only for the debug-mode check
        /// on the wireless transmit-power controls.
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();

        public Step1_NameAndMode(string partNumbersEnum)
        {
            this.InitializeComponent();

            // LocalizeComponent replaces this value with the localized properties key before the
            // constructor returns.
            UIStepName = new BaseStringKey("Name and Mode");
            IsCollapsable = false;

            // The network combo inside the module header is shown but cannot be changed on this
            // step.
            uwpModuleHead.cmbNetwork.Visibility = Visibility.Visible;
            uwpModuleHead.cmbNetwork.IsEnabled = false;

            CurrentPartNumbersEnum = partNumbersEnum;

            // Must come after InitializeComponent, because it writes to named controls created
            // there.
            LocalizeComponent();
        }

        /// <summary>
        /// Chains to the first constructor, then keeps the TCP/IP master view model. If it is left
        /// at its null default, the TCP/IP master panel is bound to null when it is shown.
        /// </summary>
        public Step1_NameAndMode(string partNumbersEnum, MasterGeneratorTCPIPMasterViewModel mgtcpMasterviewModel = null)
            : this(partNumbersEnum)
        {
            MasterGeneratorTCPIPMasterViewModel = mgtcpMasterviewModel;
        }

        /// <summary>
        /// Compared against literal part numbers in SetupFormForCurrentSubnet to decide which
        /// panels appear.
        /// </summary>
        string CurrentPartNumbersEnum { get; set; }

        public MasterGeneratorTCPIPMasterViewModel MasterGeneratorTCPIPMasterViewModel { get; set; }

        /// <summary>
        /// A direct cast, so it throws InvalidCastException if the wizard's view model is any other
        /// type.
        /// </summary>
        private AddMasterGeneratorViewModel WizardViewModel => (AddMasterGeneratorViewModel)IWizardViewModel;

        protected override void OnBeforeShow()
        {
            grdMain.DataContext = WizardViewModel;
            uwpModuleHead.DataContext = WizardViewModel;
            uwpModuleHead.Module = WizardViewModel.Module;

            SetupComboWorkModes();

            // The combo has at least two entries only when SetupComboWorkModes copied them.
            // Otherwise both the mode selection and the panel setup below are skipped.
            if (cmbSubWorkMode.Items.Count >= 2)
            {
                // The first entry stands for Wired. Any other mode on the module selects the
                // second entry.
                if (WizardViewModel.Module.Mode == SubMasterModes.Wired)
                {
                    cmbSubWorkMode.SelectedIndex = 0;
                }
                else
                {
                    cmbSubWorkMode.SelectedIndex = 1;
                }

                // Has to run before the wireless and LoRa binding below, because it resets those
                // panels' data contexts to null.
                SetupFormForCurrentSubnet(CurrentPartNumbersEnum);
            }

            // This branch keys on the module's own PartNumber, not on the part-number string given
            // to the constructor.
            if (WizardViewModel.Module.PartNumber == "SH2WBU230" || WizardViewModel.Module.PartNumber == "SH2WBU230N")
            {
                // The as-cast yields null when the module lacks the wireless interface, and the
                // channel binding is then skipped.
                var module = WizardViewModel.Module as IModuleSubMasterWireless;
                if (module != null)
                {
                    uwpGeneratorWireless.DataContext = module.WirelessBusInfo;
                    uwpGeneratorWireless.cmbChannel.ItemsSource = module.WirelessBusInfo.ChannelListItems;
                    uwpGeneratorWireless.cmbChannel.DataContext = module.WirelessBusInfo;
                }

                if (WizardViewModel.Module.PartNumber == "SH2WBU230")
                {
                    uwpGeneratorWireless.ucTxRadioPower.Visibility = Visibility.Collapsed;
                    uwpGeneratorWireless.lblTxRadioPower.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // For the N variant, the transmit-power control and its label are visible only
                    // while the installation is in debug mode.
                    uwpGeneratorWireless.ucTxRadioPower.Visibility = CurrInstallation.IsDebugMode ? Visibility.Visible : Visibility.Collapsed;
                    uwpGeneratorWireless.lblTxRadioPower.Visibility = CurrInstallation.IsDebugMode ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            else
            {
                // Any module outside the two wireless part numbers is tried as a LoRa module; if
                // the cast fails, nothing is bound.
                var module = WizardViewModel.Module as IModuleSubMasterLoRa;
                if (module != null)
                {
                    uwpGeneratorLoRa.DataContext = module.LoRaBusInfo;
                    uwpGeneratorLoRa.ucLoRaFrequency.Visibility = Visibility.Visible;
                    uwpGeneratorLoRa.lblLoRaFrequency.Visibility = Visibility.Visible;
                }
            }

            // Tells the wizard view model which module this step is editing once all bindings are
            // in place.
            IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
        }

        protected override void OnBeforeHide()
        {
            // Casts the selected item's Tag back to SubMasterModes. This is where the mode chosen
            // on the page is written to the module.
            WizardViewModel.Module.Mode = (SubMasterModes)((ComboBoxItem)cmbSubWorkMode.SelectedItem).Tag;

            // Clearing the data contexts detaches these panels from the view model and bus objects
            // while the step is hidden. OnBeforeShow binds them again.
            uwpModuleHead.DataContext = null;

            uwpGeneratorLoRa.DataContext = null;
            uwpGeneratorWireless.DataContext = null;
            
            uwpMasterRTUHeader.DataContext = null;
            uwpModuleRTUMaster.DataContext = null;
            uwpModuleRTUSlave.DataContext = null;
            uwpModuleTCPIPMaster.DataContext = null;
            uwpModuleTCPIPMasterDCT.DataContext = null;
            uwpModuleTCPIPSlave.DataContext = null;

            // The channel combo was given its own data context and item source, so both are
            // cleared separately from the wireless panel.
            uwpGeneratorWireless.cmbChannel.DataContext = null;
            uwpGeneratorWireless.cmbChannel.ItemsSource = null;
        }

        private void LocalizeComponent()
        {

            // Overwrites the plain step name set in the constructor with the localized key.
            UIStepName = UILabels.Properties.ToLocalizationKey();
            lbPropertySubmaster.Content = UILabels.Properties.Localize();
            tiProperties.Header = UILabels.Properties.Localize();
            tiInfo.Header = UILabels.Info.Localize();
            tbContentInfo.Text = UILabels.ProvidesInputSignalsGeneratedByTheModule.Localize();
        }

        /// <summary>
        /// Collapses and unbinds a fixed set of panels, then shows and binds only those that belong
        /// to the given part number.
        /// </summary>
        private void SetupFormForCurrentSubnet(string partNumbersEnum)
        {
            // Starts from a collapsed state so that panels shown on an earlier visit do not stay
            // visible.
            uwpModuleHead.Visibility = uwpModuleTCPIPMasterDCT.Visibility = uwpMasterRTUHeader.Visibility =
                uwpModuleRTUMaster.Visibility = uwpModuleTCPIPMaster.Visibility = uwpModuleTCPIPSlave.Visibility = lbPropertySubmaster.Visibility = uwpGeneratorLoRa.Visibility = uwpGeneratorWireless.Visibility = tbControlMasterGenerator.Visibility = Visibility.Collapsed;
            uwpModuleHead.DataContext = uwpGeneratorLoRa.DataContext = uwpGeneratorWireless.DataContext = uwpMasterRTUHeader.DataContext = uwpModuleRTUMaster.DataContext = uwpModuleRTUSlave.DataContext = uwpModuleTCPIPMaster.DataContext = uwpModuleTCPIPMasterDCT.DataContext = uwpModuleTCPIPSlave.DataContext = null;

            // An unmatched part number falls to the default case, so the panels collapsed above
            // stay hidden and unbound.
            switch (partNumbersEnum)
            {
                // These three part numbers show only the module header, the properties label and
                // the generator tab, with the header bound to the wizard view model.
                case "SH2DUG24":
                    uwpModuleHead.Visibility = lbPropertySubmaster.Visibility = tbControlMasterGenerator.Visibility = Visibility.Visible;
                    uwpModuleHead.DataContext = WizardViewModel;
                    break;
                case "SH2MCG24":
                    uwpModuleHead.Visibility = lbPropertySubmaster.Visibility = tbControlMasterGenerator.Visibility = Visibility.Visible;
                    uwpModuleHead.DataContext = WizardViewModel;
                    break;
                case "SBP2MCG324":
                    uwpModuleHead.Visibility = lbPropertySubmaster.Visibility = tbControlMasterGenerator.Visibility = Visibility.Visible;
                    uwpModuleHead.DataContext = WizardViewModel;
                    break;
                // The two LoRa part numbers differ only in the frequency list given to the
                // frequency control: the general list for this one and the North America list for
                // the next.
                case "UWPMM1UL1X":
                    uwpModuleHead.Visibility = lbPropertySubmaster.Visibility = tbControlMasterGenerator.Visibility = uwpGeneratorLoRa.Visibility = Visibility.Visible;
                    uwpModuleHead.DataContext = WizardViewModel;
                    uwpGeneratorLoRa.ucLoRaFrequency.SetFrequencies(Constants.LoraFrequencies.ToList());
                    break;
                case "UWPMM1UL2X":
                    uwpModuleHead.Visibility = lbPropertySubmaster.Visibility = tbControlMasterGenerator.Visibility = uwpGeneratorLoRa.Visibility = Visibility.Visible;
                    uwpModuleHead.DataContext = WizardViewModel;
                    uwpGeneratorLoRa.ucLoRaFrequency.SetFrequencies(Constants.LoraNorthAmericaFrequencies.ToList());
                    break;
                // Both wireless variants show just the header and the wireless panel; the wireless
                // panel's binding is done afterwards in OnBeforeShow.
                case "SH2WBU230N":
                case "SH2WBU230":
                    uwpModuleHead.Visibility = uwpGeneratorWireless.Visibility = Visibility.Visible;
                    uwpModuleHead.DataContext = WizardViewModel;
                    break;
                // The RS-485 cases bind the header to the wizard view model and the master or
                // slave panel to its BusInfo. The module header stays collapsed and unbound.
                case "RS485COM1MASTER":
                    uwpMasterRTUHeader.Visibility = uwpModuleRTUMaster.Visibility = Visibility.Visible;
                    uwpModuleRTUMaster.DataContext = WizardViewModel.BusInfo;
                    uwpMasterRTUHeader.DataContext = WizardViewModel;
                    break;
                case "RS485COM2MASTER":
                    uwpMasterRTUHeader.Visibility = uwpModuleRTUMaster.Visibility = Visibility.Visible;
                    uwpModuleRTUMaster.DataContext = WizardViewModel.BusInfo;
                    uwpMasterRTUHeader.DataContext = WizardViewModel;
                    break;
                case "RS485COM1SLAVE":
                    uwpMasterRTUHeader.Visibility = uwpModuleRTUSlave.Visibility = Visibility.Visible;
                    uwpModuleRTUSlave.DataContext = WizardViewModel.BusInfo;
                    uwpMasterRTUHeader.DataContext = WizardViewModel;
                    break;
                case "RS485COM2SLAVE":
                    uwpMasterRTUHeader.Visibility = uwpModuleRTUSlave.Visibility = Visibility.Visible;
                    uwpModuleRTUSlave.DataContext = WizardViewModel.BusInfo;
                    uwpMasterRTUHeader.DataContext = WizardViewModel;
                    break;
                // The only case that uses the TCP/IP master view model passed to the constructor.
                case "TCPIPMASTER":
                    uwpMasterRTUHeader.Visibility = uwpModuleTCPIPMaster.Visibility = Visibility.Visible;
                    uwpMasterRTUHeader.DataContext = WizardViewModel;
                    uwpModuleTCPIPMaster.DataContext = MasterGeneratorTCPIPMasterViewModel;
                    break;
                case "TCPIPMASTERDCT":
                    uwpMasterRTUHeader.Visibility = uwpModuleTCPIPMasterDCT.Visibility = Visibility.Visible;
                    uwpMasterRTUHeader.DataContext = WizardViewModel;
                    break;
                case "TCPIPSLAVE":
                    uwpMasterRTUHeader.Visibility = uwpModuleTCPIPSlave.Visibility = Visibility.Visible;
                    uwpModuleTCPIPSlave.DataContext = WizardViewModel.BusInfo;
                    uwpMasterRTUHeader.DataContext = WizardViewModel;
                    break;
                default:
                    break;
            }
        }

        private void SetupComboWorkModes()
        {
            // Builds a new list rather than trimming the source list, so the combo holds at most
            // the first two mode items.
            List<ComboBoxItem> modeList = UIUtils.GetItems_SubMasterModes();
            List<ComboBoxItem> updModeList = new List<ComboBoxItem>();

            // The first two items are copied only when the source list holds more than two
            // entries. With two or fewer, the combo is left empty.
            if (modeList.Count > 2)
            {
                updModeList.Add(modeList[0]);
                updModeList.Add(modeList[1]);
            }
            cmbSubWorkMode.ItemsSource = updModeList;
            cmbSubWorkMode.SelectedIndex = 0;
        }
    }
}
