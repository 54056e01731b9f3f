/*
 * Exposes the module's single input signal as binary input 0, added after the base setup runs in
 * SetupMap.
 */
using FENTATIA.Model.Core.Modules.Dupline.Wi;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Wi
{
    internal class MapPNSHDWWISEN : GenericsModuleMap<PNSHDWWISEN>
    {
        public MapPNSHDWWISEN(PNSHDWWISEN module) : base(module)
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
        }
    }
}
