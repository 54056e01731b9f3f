/*
 * Publishes a PNSHPINNI2 module as BACnet objects. The constructor passes the module to
 * GenericsModuleMap, and SetupMap runs the base setup before adding the module's own objects. The
 * two thermistor inputs become analog inputs at 0 and 1. Presence and configuration become binary
 * inputs at 2 and 3, and the quality index becomes an analog input at 4.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSHPINNI2 : GenericsModuleMap<Core.Modules.Dupline.Smart.PNSHPINNI2>
    {
        public MapPNSHPINNI2(Core.Modules.Dupline.Smart.PNSHPINNI2 module) : base(module)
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
            // Both thermistor signals are mapped as analog inputs, with numbers written by hand.
            AddObject(GetObject(0, Module.SignalInput1Thermistor, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(1, Module.SignalInput2Thermistor, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

            // The diagnostics follow straight after the two inputs, starting at 2.
            AddObject(GetObject(2, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnostic2Configuration,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnostic3QualityIndex,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
