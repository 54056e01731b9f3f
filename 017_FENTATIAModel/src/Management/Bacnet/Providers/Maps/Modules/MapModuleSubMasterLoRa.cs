/*
 * Maps a LoRa sub-master module's two diagnostics, presence and configuration, to binary inputs 0
 * and 1. The base setup runs first in SetupMap, then SetupMapRev adds these two objects.
 */
using FENTATIA.Model.Core.Modules.LoRa;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules
{
    internal class MapModuleSubMasterLoRa : GenericsModuleMap<ModuleSubMasterLoRa>
    {
        public MapModuleSubMasterLoRa(ModuleSubMasterLoRa module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
