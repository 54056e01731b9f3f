/*
 * Maps the four output signals of a PNBH8RE20A4230 module to BACnet binary output objects, which
 * are added after the generic base setup has run.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    class MapPNBH8RE20A4230 : GenericsModuleMap<PNBH8RE20A4230>
    {
        public MapPNBH8RE20A4230(PNBH8RE20A4230 module) : base(module)
        {
        }

        override public void SetupMap()
        {
            base.SetupMap();

            this.SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Each index is one less than the signal number, so SignalOutput1 to SignalOutput4
            // take indices 0 to 3, and every object gets the binary output type.
            this.AddObject(GetObject(0, base.Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(1, base.Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(2, base.Module.SignalOutput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(3, base.Module.SignalOutput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
