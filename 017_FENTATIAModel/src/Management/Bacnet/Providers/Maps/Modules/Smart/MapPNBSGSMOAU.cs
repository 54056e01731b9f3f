/*
 * Builds the set of BACnet objects for the gas detector. After the inherited setup, SetupMapRev
 * adds eight objects indexed 0 to 7: the alarm, VBus and siren signals, then five diagnostics.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary> BACnet map of the gas detector</summary>
    internal class MapPNBSGSMOAU : GenericsModuleMap<PNBSGSMOAU>
    {
        /// <summary> ctor </summary>
        public MapPNBSGSMOAU(PNBSGSMOAU module)
            : base(module)
        {
        }

        /// <summary>
        /// Runs the base setup first, so its objects come before these.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The alarm is a binary input, while SignalInput2VBus at index 1 is an analog input.
            AddObject(GetObject(0, Module.SignalInput1Alarm, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(1, Module.SignalInput2VBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
            // The siren is the only binary output.
            AddObject(GetObject(2, Module.SignalOutput1Siren, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, default(double?)));
            AddObject(GetObject(3, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(4, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(5, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
            // Dirty and HwError extend the usual three diagnostics at 6 and 7. In MapPNBSGSMOU the
            // same two signals sit at 8 and 9.
            AddObject(GetObject(6, Module.SignalDiagnostic4Dirty, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(7, Module.SignalDiagnostic5HwError, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
        }
    }
}
