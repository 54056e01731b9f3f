using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// BACnet objects of the PNSHE5XTEMDIS module.
    /// </summary>
    internal class MapPNSHE5XTEMDIS : GenericsModuleMap<PNSHE5XTEMDIS>
    {
        public MapPNSHE5XTEMDIS(PNSHE5XTEMDIS module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalInput1TRoom, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(1, Module.SignalInput1TSystem, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(2, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
