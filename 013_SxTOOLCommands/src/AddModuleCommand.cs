/*
 * Adds a module at the selected location, but first handles an installation with no networks. When
 * MainViewHelper reports no available networks, it adds a master generator or Modbus module
 * instead. That choice is fixed for line locations and picked in a dialog otherwise. It then opens
 * the generic module wizard only if a network exists afterwards. When networks already exist, it
 * goes straight to the generic module wizard with part number "NONE".
 */
using FENTATIA.UI.Windows;
using FENTATIA.UI.Wizards;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Extensions;

namespace SxTOOL.Commands
{
    internal class AddModuleCommand : MainViewExecuteGenericCommand
    {
        public AddModuleCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddModuleCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddModuleCommand);


        public override void Execute(object parameter)
        {
            if (MainViewHelper.GetAvailableNetworks().Count == 0)
            {
                MasterGeneratorChooseWindow window = new MasterGeneratorChooseWindow();
                string partNumber = null;
                ILocation parentLocation = Context.LastSelectedLocation;
                // For a line location the dialog is skipped: the module goes under the
                // installation's root location with part number "SBP2MCG324", so the car-park
                // generator wizard runs.
                if (parentLocation.IsLineLocation())
                {
                    parentLocation = CurrInstallation.RootLocation;
                    partNumber = "SBP2MCG324";
                } else
                {
                    window.ShowDialog();
                    // Closing the dialog without a selection yields "NONE", which the switch below
                    // treats as a no-op.
                    partNumber = window.SelectedElement == null ? "NONE" : window.SelectedElement.PartNumber;
                }

                // Each known part number maps to exactly one WizardHelper call; any unlisted part
                // number matches no case and adds nothing.
                switch (partNumber)
                {
                    case "SH2MCG24":
                        WizardHelper.AddModuleSubMasterGenerator(parentLocation);
                        break;
                    case "SBP2MCG324":
                        WizardHelper.AddModuleSubMasterGeneratorCarPark(parentLocation);
                        break;
                    case "SH2WBU230":
                        WizardHelper.AddModuleSubMasterGeneratorWireless(parentLocation);
                        break;
                    case "SH2WBU230N":
                        WizardHelper.AddModuleSubMasterGeneratorWirelessV2(parentLocation);
                        break;
                    case "SH2DUG24":
                        WizardHelper.AddModuleSubMasterGeneratorSimpleDupline(parentLocation);
                        break;
                    case "RS485COM1MASTER":
                        WizardHelper.AddModuleModbusRTUCom1Master(parentLocation);
                        break;
                    case "RS485COM2SLAVE":
                        WizardHelper.AddModuleModbusRTUCom2Slave(parentLocation);
                        break;
                    case "RS485COM1SLAVE":
                        WizardHelper.AddModuleModbusRTUCom1Slave(parentLocation);
                        break;
                    case "RS485COM2MASTER":
                        WizardHelper.AddModuleModbusRTUCom2Master(parentLocation);
                        break;
                    case "TCPIPSLAVE":
                        WizardHelper.AddModuleModbusTCPIPSlave(parentLocation);
                        break;
                    case "TCPIPMASTER":
                        WizardHelper.AddModuleModbusTCPIPMaster(parentLocation);
                        break;
                    case "TCPIPMASTERDCT":
                        WizardHelper.AddModuleModbusTCPIPMasterDCT(parentLocation);
                        break;
                    case "NONE":
                        break;
                }

                // Networks are re-queried after the wizard. If none exists yet, for example
                // because "NONE" was chosen, the generic module wizard is not opened. The wizard
                // gets the selected location, not the root location substituted for line
                // locations.
                if (MainViewHelper.GetAvailableNetworks().Count > 0)
                {
                    WizardHelper.AddModule("NONE", Context.LastSelectedLocation, ElementFamilies.Module);
                }
            }
            else
            {
                WizardHelper.AddModule("NONE", Context.LastSelectedLocation, ElementFamilies.Module);
            }
        }
    }
}
