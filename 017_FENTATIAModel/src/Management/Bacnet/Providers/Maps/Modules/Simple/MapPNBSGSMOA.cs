using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    /// <summary>
    /// BACnet objects of the PNBSGSMOA module.
    /// </summary>
    internal class MapPNBSGSMOA : GenericsModuleMap<PNBSGSMOA>
    {
        public MapPNBSGSMOA(PNBSGSMOA module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalInput1Alarm, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2Alarm, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalInput3Alarm, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalInput4Alarm, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalOutput1Siren, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
