/*
 * Builds the set of BACnet objects for the gas detector with battery. After the inherited setup,
 * SetupMapRev adds ten objects indexed 0 to 9. Indexes 0 to 5 match MapPNBSGSMOAU, and two battery
 * diagnostics come before Dirty and HwError.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary> BACnet map of the gas detector with battery</summary>
    internal class MapPNBSGSMOU : GenericsModuleMap<PNBSGSMOU>
    {
        /// <summary> ctor </summary>
        public MapPNBSGSMOU(PNBSGSMOU module)
            : base(module)
        {
        }

        /// <summary>
        /// Runs the base setup before SetupMapRev, so the base's additions come first.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The alarm is a binary input and VBus an analog one, and the siren is the only binary
            // output.
            AddObject(GetObject(0, Module.SignalInput1Alarm, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(1, Module.SignalInput2VBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
            AddObject(GetObject(2, Module.SignalOutput1Siren, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, default(double?)));
            AddObject(GetObject(3, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(4, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(5, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
            // The battery-low and battery-not-present diagnostics take 6 and 7 as binary inputs.
            // This moves Dirty and HwError to 8 and 9, two places later than in MapPNBSGSMOAU.
            AddObject(GetObject(6, Module.SignalDiagnostic4BatteryLow, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(7, Module.SignalDiagnostic5BatteryNotPresent, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(8, Module.SignalDiagnostic6Dirty, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(9, Module.SignalDiagnostic7HwError, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
        }
    }
}
