/*
 * Publishes a PNSHPINV324 module as BACnet objects. The constructor passes the module to
 * GenericsModuleMap, and SetupMap runs the base setup before adding this module's objects. Three
 * input signals become analog inputs at 0 to 2. Presence and configuration follow as binary inputs
 * at 3 and 4, and the quality index as an analog input at 5.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSHPINV324 : GenericsModuleMap<Core.Modules.Dupline.Smart.PNSHPINV324>
    {
        public MapPNSHPINV324(Core.Modules.Dupline.Smart.PNSHPINV324 module) : base(module)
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
            // Every input here is analog, with no work-mode check like the one in the counter
            // maps.
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

            // The diagnostics start at 3, following the third input.
            AddObject(GetObject(3, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnostic2Configuration,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic3QualityIndex,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
