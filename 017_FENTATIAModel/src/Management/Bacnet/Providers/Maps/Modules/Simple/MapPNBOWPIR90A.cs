/*
 * Maps a PNBOWPIR90A module to a binary input object at index 0 and a binary output object at
 * index 1, after base.SetupMap has run.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    class MapPNBOWPIR90A : GenericsModuleMap<PNBOWPIR90A>
    {
        public MapPNBOWPIR90A(PNBOWPIR90A module) : base(module)
        {
        }

        override public void SetupMap()
        {
            base.SetupMap();

            this.SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The binary input comes from the first signal in ProvidedSignals under
            // SignalDirections.Output, and the as cast gives null if that entry is not a
            // ModuleSignal.
            this.AddObject(GetObject(0, base.Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(GetObject(1, base.Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
