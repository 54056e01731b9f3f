/*
 * Publishes a PNSHG503WSLT module as a list of BACnet objects. The constructor gives the module to
 * GenericsModuleMap, and SetupMap runs the base setup before adding the module's own objects.
 * GetObject builds each object from a number, a module signal and a BACnet object type, and
 * AddObject registers it. The four binary inputs use 0 to 3, and the room temperature uses 4 as an
 * analog input. The four binary outputs use 5 to 8, and the three diagnostics use 9 to 11.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSHG503WSLT : GenericsModuleMap<Core.Modules.Dupline.Smart.PNSHG503WSLT>
    {
        public MapPNSHG503WSLT(Core.Modules.Dupline.Smart.PNSHG503WSLT module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // The base setup comes first, so its objects exist before this module's own list is
            // added.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The numbers are literal values, so inserting a line does not renumber the ones below
            // it.
            AddObject(GetObject(0,Module.SignalInput1,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1,Module.SignalInput2,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2,Module.SignalInput3,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3,Module.SignalInput4,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Room temperature is mapped as the analog input at 4, so the outputs start at 5.
            AddObject(GetObject(4,Module.SignalTRoom,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            
            AddObject(GetObject(5,Module.SignalOutput1,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(6,Module.SignalOutput2,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(7,Module.SignalOutput3,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(8,Module.SignalOutput4,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));

            // Presence and configuration are binary inputs; the quality index at 11 is an analog
            // input.
            AddObject(GetObject(9,Module.SignalDiagnostic1Presence,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(10,Module.SignalDiagnostic2Configuration,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(11,Module.SignalDiagnostic3QualityIndex,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
