/*
 * Maps a PNBOWTEMANA module's input signal and output signal to two BACnet objects, which are
 * appended to the map after the generic base setup.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    class MapPNBOWTEMANA : GenericsModuleMap<PNBOWTEMANA>
    {
        public MapPNBOWTEMANA(PNBOWTEMANA module) : base(module)
        {
        }

        override public void SetupMap()
        {
            base.SetupMap();

            this.SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The input uses GetObject without an object type argument, and only the output at
            // index 1 is typed, as a binary output.
            this.AddObject(GetObject(0, base.Module.SignalInput1));
            this.AddObject(GetObject(1, base.Module.SignalOutput1,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
