/*
 * Maps a PNBOWHUM module's humidity input, temperature input and single output signal to three
 * BACnet objects, which are appended after the generic base setup.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    class MapPNBOWHUM : GenericsModuleMap<PNBOWHUM>
    {
        public MapPNBOWHUM(PNBOWHUM module) : base(module)
        {
        }

        override public void SetupMap()
        {
            base.SetupMap();

            this.SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The two input signals use GetObject without an object type argument, while the
            // output at index 2 is given the binary input type.
            this.AddObject(GetObject(0, base.Module.SignalInput1Humidity));
            this.AddObject(GetObject(1, base.Module.SignalInput2Temperature));
            this.AddObject(GetObject(2, base.Module.SignalOutput1,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
