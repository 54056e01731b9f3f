/*
 * Exposes the eight output signals of a PNBH4SSTRI8230 module as BACnet binary output objects. The
 * generic base map is set up first through base.SetupMap. SetupMapRev then appends one object per
 * signal, each built by GetObject from an index, the signal and the object type.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    class MapPNBH4SSTRI8230 : GenericsModuleMap<PNBH4SSTRI8230>
    {
        public MapPNBH4SSTRI8230(PNBH4SSTRI8230 module) : base(module)
        {
        }

        override public void SetupMap()
        {
            base.SetupMap();

            // Runs after the base setup, so these eight objects are added only once the generic
            // part of the map is in place.
            this.SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Indices run from 0 to 7 in step with SignalOutput1 to SignalOutput8, so output n
            // gets index n-1; for example, SignalOutput5 gets index 4.
            this.AddObject(GetObject(0, base.Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(1, base.Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(2, base.Module.SignalOutput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(3, base.Module.SignalOutput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(4, base.Module.SignalOutput5, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(5, base.Module.SignalOutput6, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(6, base.Module.SignalOutput7, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(GetObject(7, base.Module.SignalOutput8, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
