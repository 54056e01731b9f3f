using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Wizards
{
    public static partial class WizardHelper
    {
        /// <summary>
        /// Opens the edit wizard that fits the element: a location, a function (by its part
        /// number), a master generator or Modbus port (by its part number) or a module. Returns
        /// the edited element, or null when the wizard is cancelled or none fits.
        /// </summary>
        public static IElement EditElement(IElement element)
        {
            switch (element)
            {
                case ILocation location:
                    return EditLocation(location);
                case IFunction function:
                    return EditFunction(function);
                case IModuleSubMasterLoRa loRa:
                    return loRa.PartNumber == "UWPMM1UL2X"
                        ? EditModuleSubMasterGeneratorLoRaNorthAmerica(loRa)
                        : EditModuleSubMasterGeneratorLoRa(loRa);
                case IModuleSubMasterBase subMaster:
                    switch (subMaster.PartNumber)
                    {
                        case "SBP2MCG324": return EditSubMasterCarPark(subMaster);
                        case "SH2DUG24": return EditSubMasterSimpleDupline(subMaster);
                        case "SH2WBU230": return EditSubMasterWireless(subMaster);
                        case "SH2WBU230N": return EditSubMasterWirelessV2(subMaster);
                        case "RS485COM1MASTER": return EditModuleModbusRTUCom1Master(subMaster);
                        case "RS485COM1SLAVE": return EditModuleModbusRTUCom1Slave(subMaster);
                        case "RS485COM2MASTER": return EditModuleModbusRTUCom2Master(subMaster);
                        case "RS485COM2SLAVE": return EditModuleModbusRTUCom2Slave(subMaster);
                        case "TCPIPMASTER": return EditModuleModbusTCPIPMaster(subMaster);
                        case "TCPIPMASTERDCT": return EditModuleModbusTCPIPMasterDCT(subMaster);
                        case "TCPIPSLAVE": return EditModuleModbusTCPIPSlave(subMaster);
                        default: return EditSubMaster(subMaster);
                    }
                case IModule module:
                    return EditModule(module);
                default:
                    return null;
            }
        }
    }
}
