/*
 * Maps a module with one input and two outputs to BACnet binary objects. After the base setup,
 * SetupMapRev adds the first input signal as binary input 0 and outputs 1 and 2 as binary outputs
 * 0 and 1.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    internal class MapPNB4XPIR90 : GenericsModuleMap<PNB4XPIR90>
    {
        public MapPNB4XPIR90(PNB4XPIR90 module) : base(module)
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
            // The input is read as the first entry of the module's input-signal collection, so at
            // least one input must be present; the as cast gives null rather than throwing when
            // that entry isn't a ModuleSignal.
            AddObject(GetObject(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(1, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
