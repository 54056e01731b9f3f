/*
 * Publishes a PNSHG503BSLT module as a list of BACnet objects. The constructor passes the module
 * to GenericsModuleMap, and SetupMap runs the base setup before adding the module's own objects.
 * Each object is built by GetObject from a number, a module signal and a BACnet object type, and
 * then handed to AddObject. The four inputs take numbers 0 to 3, the room temperature signal takes
 * 4, the four outputs take 5 to 8 and the three diagnostic signals take 9 to 11.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSHG503BSLT : GenericsModuleMap<Core.Modules.Dupline.Smart.PNSHG503BSLT>
    {
        public MapPNSHG503BSLT(Core.Modules.Dupline.Smart.PNSHG503BSLT module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // The base setup runs first, so whatever GenericsModuleMap adds is in place before the
            // module-specific objects are added.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Each number is written out, not counted, so inserting or moving a line leaves the
            // other numbers unchanged. Any new object needs a number of its own chosen by hand.
            AddObject(GetObject(0,Module.SignalInput1,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1,Module.SignalInput2,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2,Module.SignalInput3,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3,Module.SignalInput4,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The room temperature signal is the only analog object among the inputs and outputs.
            AddObject(GetObject(4,Module.SignalTRoom,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            
            AddObject(GetObject(5,Module.SignalOutput1,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(6,Module.SignalOutput2,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(7,Module.SignalOutput3,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(8,Module.SignalOutput4,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));

            // Presence and configuration are binary inputs, while the quality index at 11 is an
            // analog input.
            AddObject(GetObject(9,Module.SignalDiagnostic1Presence,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(10,Module.SignalDiagnostic2Configuration,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(11,Module.SignalDiagnostic3QualityIndex,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
