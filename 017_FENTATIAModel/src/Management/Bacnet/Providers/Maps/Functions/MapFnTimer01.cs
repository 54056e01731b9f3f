/*
 * Builds the BACnet objects for a FnTimer001 function. After the base setup, it adds, at indices 0
 * to 3, a multi-state status input, a multi-state command output and two analog values for the on
 * and off delays.
 */
namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    using FENTATIA.Model.Management.Bacnet.MemoryMaps;
    using FENTATIA.Model.Management.Common.Bacnet;
    using FENTATIA.Model.PredefinedFunctions;

    internal class MapFnTimer01 : GenericsFunctionMap<FnTimer001>
    {
        public MapFnTimer01(FnTimer001 function) :
            base(function)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();

            this.SetupMapRev();
        }

        private void SetupMapRev()
        {
            this.AddObject(this.GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1: Not Running, 2:Running"));
            // According to its description, the command is 1 to start the timer and 2 to stop it.
            this.AddObject(this.GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 2, "1: Start, 2:Stop, 2:default - no pending command"));
            // The delays come from PredefinedFunction.OnOffTimeouts: RangeOne feeds OnDelay and
            // RangeTwo feeds OffDelay.
            this.AddObject(this.GetObject(2, PredefinedFunction.OnOffTimeouts.RangeOne, PartialObjectName.OnDelay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(3, PredefinedFunction.OnOffTimeouts.RangeTwo, PartialObjectName.OffDelay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
        }
    }
}
