using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.WiV2
{
    /// <summary>
    /// BACnet objects of the PNSBP2WREP230 module.
    /// </summary>
    internal class MapPNSBP2WREP230 : GenericsModuleMap<PNSBP2WREP230>
    {
        public MapPNSBP2WREP230(PNSBP2WREP230 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnostic4QualityIndexSubMaster, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
