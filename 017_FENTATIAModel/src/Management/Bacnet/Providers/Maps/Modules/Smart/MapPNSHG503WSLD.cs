/*
 * Publishes a PNSHG503WSLD module as a list of BACnet objects. The module goes to
 * GenericsModuleMap in the constructor, and SetupMap runs the base setup before adding this
 * module's objects. Each call builds an object with GetObject from a number, a signal and a BACnet
 * object type, and then adds it with AddObject. This map has no temperature signal. The inputs
 * take 0 to 3, the outputs take 4 to 7 and the diagnostics take 8 to 10.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSHG503WSLD : GenericsModuleMap<Core.Modules.Dupline.Smart.PNSHG503WSLD>
    {
        public MapPNSHG503WSLD(Core.Modules.Dupline.Smart.PNSHG503WSLD module) : base(module)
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
            // Each number is written by hand rather than derived from the line's position.
            AddObject(GetObject(0,Module.SignalInput1,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1,Module.SignalInput2,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2,Module.SignalInput3,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3,Module.SignalInput4,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            
            // With no temperature object, the outputs follow directly after input 4 at number 4.
            AddObject(GetObject(4,Module.SignalOutput1,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(5,Module.SignalOutput2,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(6,Module.SignalOutput3,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(7,Module.SignalOutput4,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));

            // Presence and configuration are binary inputs, and the quality index at 10 is analog.
            AddObject(GetObject(8,Module.SignalDiagnostic1Presence,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(9,Module.SignalDiagnostic2Configuration,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(10,Module.SignalDiagnostic3QualityIndex,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
