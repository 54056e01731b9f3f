/*
 * Maps a module with one input and two outputs to BACnet binary objects: the first input signal
 * becomes binary input 0, and outputs 1 and 2 become binary outputs 0 and 1, all added after the
 * base setup has run.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    internal class MapPNB5XPIR90 : GenericsModuleMap<PNB5XPIR90>
    {
        public MapPNB5XPIR90(PNB5XPIR90 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// See the product documentation for index description values
        /// </summary>
        private void SetupMapRev()
        {
            // Takes the first entry of the module's input signals, which must exist; the as cast
            // yields null instead of throwing if that entry isn't a ModuleSignal.
            AddObject(GetObject(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(1, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
