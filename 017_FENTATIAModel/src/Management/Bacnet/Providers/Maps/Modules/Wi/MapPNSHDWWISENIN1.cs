/*
 * Maps the module's two input signals to binary inputs 0 and 1, added by SetupMapRev once the base
 * setup in SetupMap has finished.
 */
using FENTATIA.Model.Core.Modules.Dupline.Wi;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Wi
{
    internal class MapPNSHDWWISENIN1 : GenericsModuleMap<PNSHDWWISENIN1>
    {
        public MapPNSHDWWISENIN1(PNSHDWWISENIN1 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
