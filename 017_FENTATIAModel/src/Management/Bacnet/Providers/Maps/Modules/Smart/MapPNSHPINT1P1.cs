/*
 * Publishes a PNSHPINT1P1 module as BACnet objects. The constructor passes the module to
 * GenericsModuleMap, and SetupMap runs the base setup before adding this module's objects. A
 * thermistor input at 0 and a potentiometer input at 1 both become analog inputs. Presence and
 * configuration follow as binary inputs at 2 and 3, and the quality index as an analog input at 4.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSHPINT1P1 : GenericsModuleMap<Core.Modules.Dupline.Smart.PNSHPINT1P1>
    {
        public MapPNSHPINT1P1(Core.Modules.Dupline.Smart.PNSHPINT1P1 module) : base(module)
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
            AddObject(GetObject(0, Module.SignalInput1Thermistor, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The potentiometer is mapped as an analog input, like the thermistor.
            AddObject(GetObject(1, Module.SignalInput2Potentiometer, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

            // The diagnostics start at 2, after the two inputs.
            AddObject(GetObject(2, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnostic2Configuration,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnostic3QualityIndex,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
