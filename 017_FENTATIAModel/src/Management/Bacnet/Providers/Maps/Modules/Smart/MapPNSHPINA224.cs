/*
 * Publishes a PNSHPINA224 module as BACnet objects. The constructor passes the module to
 * GenericsModuleMap, and SetupMap runs the base setup before adding two analog voltage inputs and
 * three diagnostic objects. Each object is built by GetObject from a number, a signal and a BACnet
 * object type, and is then added with AddObject.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSHPINA224 : GenericsModuleMap<Core.Modules.Dupline.Smart.PNSHPINA224>
    {
        public MapPNSHPINA224(Core.Modules.Dupline.Smart.PNSHPINA224 module) : base(module)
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
            // This object takes number 2, and no call in this map uses number 1.
            AddObject(GetObject(2, Module.SignalInput2Volt, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

            // The diagnostics start at 3, following the last voltage input.
            AddObject(GetObject(3, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnostic2Configuration,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic3QualityIndex,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
