using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    /// <summary>
    /// BACnet objects of the PNBSBPIR90 module.
    /// </summary>
    internal class MapPNBSBPIR90 : GenericsModuleMap<PNBSBPIR90>
    {
        public MapPNBSBPIR90(PNBSBPIR90 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The objects follow the module's signals in order (inputs, outputs, diagnostics).
            AddObject(GetObject(0, Module.SignalInput1Pir, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
