/*
 * Publishes a PNSHPINV2T1P124 module as BACnet objects. The constructor hands the module to
 * GenericsModuleMap, and SetupMap runs the base setup before adding this module's objects. All
 * four inputs become analog inputs at 0 to 3; three are voltage signals and the one at 2 is a
 * thermistor. The three diagnostics follow at 4 to 6.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSHPINV2T1P124 : GenericsModuleMap<Core.Modules.Dupline.Smart.PNSHPINV2T1P124>
    {
        public MapPNSHPINV2T1P124(Core.Modules.Dupline.Smart.PNSHPINV2T1P124 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // The base setup runs before the module-specific objects are added.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalInput1Volt, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(1, Module.SignalInput2Volt, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The thermistor input sits at 2, between the voltage inputs, and is mapped as analog
            // like them.
            AddObject(GetObject(2, Module.SignalInput3Thermistor,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalInput4Volt, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

            // The diagnostics start at 4, after the fourth input.
            AddObject(GetObject(4, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic2Configuration,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index is the only diagnostic mapped as an analog input.
            AddObject(GetObject(6, Module.SignalDiagnostic3QualityIndex,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
