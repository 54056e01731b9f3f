/*
 * Maps the four input signals and four output signals of a PNBOWLS4 module to BACnet binary input
 * and binary output objects. The base map is set up first. SetupMapRev then adds the inputs,
 * followed by the outputs, each built by GetObject from an index, a signal and an object type.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    class MapPNBOWLS4 : GenericsModuleMap<PNBOWLS4>
    {
        public MapPNBOWLS4(PNBOWLS4 module) : base(module)
        {
        }

        override public void SetupMap()
        {
            base.SetupMap();

            this.SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Inputs take indices 0 to 3, and the outputs below reuse the same indices under the
            // binary output type, so each index appears once per object type.
            this.AddObject(GetObject(0, base.Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(GetObject(1, base.Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(GetObject(2, base.Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(GetObject(3, base.Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(GetObject(0, base.Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(1, base.Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(2, base.Module.SignalOutput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(3, base.Module.SignalOutput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
