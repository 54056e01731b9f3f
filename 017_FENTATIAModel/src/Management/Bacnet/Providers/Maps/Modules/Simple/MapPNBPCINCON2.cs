/*
 * Maps the two inputs and two outputs of a PNBPCINCON2 module to BACnet binary input and binary
 * output objects, which are added after the generic base setup.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    class MapPNBPCINCON2 : GenericsModuleMap<PNBPCINCON2>
    {
        public MapPNBPCINCON2(PNBPCINCON2 module) : base(module)
        {
        }

        override public void SetupMap()
        {
            base.SetupMap();

            this.SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Inputs and outputs are each numbered from 0, so indices 0 and 1 each occur twice,
            // once with the binary input type and once with the binary output type.
            this.AddObject(GetObject(0, base.Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(GetObject(1, base.Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(GetObject(0, base.Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(1, base.Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
