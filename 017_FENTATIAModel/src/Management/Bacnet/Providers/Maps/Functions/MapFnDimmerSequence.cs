/*
 * Builds the BACnet map for a dimmer sequence function. After the generic setup it adds a
 * multi-state state (not running, running, paused), the active step as an analog input, and a
 * multi-state command output.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnDimmerSequence : GenericsFunctionMap<FnDimmerSequence001>
    {
        public MapFnDimmerSequence(FnDimmerSequence001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1: Not running, 2: Running, 3:Pause"));
            AddObject(GetObject(1, PredefinedFunction.AddStateActiveOutput, PartialObjectName.Step, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            // Command codes 1 to 3 are start, stop and pause/play, and the numeric argument 2
            // matches the default its text lists.
            AddObject(GetObject(2, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 2, "1: Start, 2:Stop, 3:Pause/Play, 2:default - no pending command"));
        }
    }
}
