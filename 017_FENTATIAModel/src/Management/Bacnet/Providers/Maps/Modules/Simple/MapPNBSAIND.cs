using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    /// <summary>
    /// BACnet objects of the PNBSAIND module.
    /// </summary>
    internal class MapPNBSAIND : GenericsModuleMap<PNBSAIND>
    {
        public MapPNBSAIND(PNBSAIND module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
