using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    /// <summary>
    /// Maps the module's four outputs to BACnet analog output objects, numbered 0 to 3 in signal
    /// order (as the Modbus map of the same module lists them).
    /// </summary>
    internal class MapPNG34396470230 : GenericsModuleMap<PNG34396470230>
    {
        public MapPNG34396470230(PNG34396470230 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT));
            AddObject(GetObject(1, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT));
            AddObject(GetObject(2, Module.SignalOutput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT));
            AddObject(GetObject(3, Module.SignalOutput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT));
        }
    }
}
