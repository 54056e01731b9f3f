/*
 * Maps a module's eight input signals to BACnet binary inputs on even indexes only. SetupMap runs
 * the base setup, then SetupMapRev adds input n at index 2×(n−1), so input 1 is at 0 and input 8
 * is at 14.
 */
using FENTATIA.Model.Core.Modules.Dupline.Wi;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Wi
{
    internal class MapPNSHDWEM16A230 : GenericsModuleMap<PNSHDWEM16A230>
    {
        public MapPNSHDWEM16A230(PNSHDWEM16A230 module) : base(module)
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
            // Indexes step by two, for example input 5 goes to 2×4 = 8, and the odd indexes
            // between them are never assigned here.
            AddObject(GetObject(2, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(8, Module.SignalInput5, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(10, Module.SignalInput6, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(12, Module.SignalInput7, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(14, Module.SignalInput8, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
