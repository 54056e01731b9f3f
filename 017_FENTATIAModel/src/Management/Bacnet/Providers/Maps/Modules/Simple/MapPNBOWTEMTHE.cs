/*
 * Maps a PNBOWTEMTHE module to three BACnet objects: its input as a binary input at index 0, and
 * its two outputs as binary outputs at indices 1 and 2.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    class MapPNBOWTEMTHE : GenericsModuleMap<PNBOWTEMTHE>
    {
        public MapPNBOWTEMTHE(PNBOWTEMTHE module) : base(module)
        {
        }

        override public void SetupMap()
        {
            // The generic base setup runs first, so these three objects are added after whatever
            // it places in the map.
            base.SetupMap();

            this.SetupMapRev();
        }

        private void SetupMapRev()
        {
            this.AddObject(GetObject(0, base.Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(GetObject(1, base.Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(2, base.Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
