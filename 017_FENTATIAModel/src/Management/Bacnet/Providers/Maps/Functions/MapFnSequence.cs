/*
 * Exposes a sequence function to BACnet. After the base map's setup it adds a run state that
 * includes a pause, the active step as an analog input, a command output and a countdown delay
 * reading. Each object is built by GetObject and registered with AddObject.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    class MapFnSequence : GenericsFunctionMap<FnSequence001>
    {
        public MapFnSequence(FnSequence001 function) : base(function)
        {
        }
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {

            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, note:"1: Not running, 2: Running, 3:Pause"));

            AddObject(GetObject(1, PredefinedFunction.AddStateActiveOutput, PartialObjectName.Step, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));

            // Code 3 toggles between pause and play, so a client writes 3 both to pause and to
            // resume; while paused, the state at 0 shows 3.
            AddObject(GetObject(2, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 2, "1: Start, 2:Stop, 3:Pause/Play, 2:default - no pending command"));

            AddObject(GetObject(3, PredefinedFunction.AddStateCountDownTimer, PartialObjectName.Delay, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
      
        }
    }
}
