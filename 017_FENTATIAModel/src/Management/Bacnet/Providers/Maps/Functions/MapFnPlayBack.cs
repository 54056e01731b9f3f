/*
 * Exposes a playback function to BACnet as two objects added after the base map's setup: a
 * multi-state running state and a multi-state command output, each built by GetObject and
 * registered with AddObject.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    class MapFnPlayBack : GenericsFunctionMap<FnPlayback001>
    {
        public MapFnPlayBack(FnPlayback001 function) : base(function)
        {
        }
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {

            // Not running is 1 and running is 2, as in the other maps.
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, note: "1: Not running, 2: Running"));


            // The command is a multi-state output with further number 2, as in the other
            // start/stop maps, so its codes start at 1.
            AddObject(GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 2, "1: Start, 2:Stop, 2:default - no pending command"));
      
        }
    }
}
