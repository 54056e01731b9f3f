/*
 * Exposes a timer function to BACnet. After the base map's setup it adds a running state, a
 * start/stop command output and one off delay value. Each object is built by GetObject and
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
    class MapFnTimer03 : GenericsFunctionMap<FnTimer003>
    {
        public MapFnTimer03(FnTimer003 function) : base(function)
        {
        }
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {

            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, note:"1: Not Running, 2:Running" ));


            AddObject(GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 2,"1: Start, 2:Stop, 2:default - no pending command"));

            // Only one delay is exposed here, the off delay. This map takes it from the first
            // range of the on/off timeouts, the range the two-delay timer map uses for its on
            // delay.
            AddObject(GetObject(3, PredefinedFunction.OnOffTimeouts.RangeOne, PartialObjectName.OffDelay, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
    
        }
    }
}
