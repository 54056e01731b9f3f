/*
 * Builds the BACnet objects for a FnWaterAlarm001 function. After the base setup, it adds a status
 * input (1 for no alarm, 2 for alarm), a multi-state command output, and one analog value for the
 * reset delay.
 */
namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    using FENTATIA.Model.Management.Bacnet.MemoryMaps;
    using FENTATIA.Model.Management.Common.Bacnet;
    using FENTATIA.Model.PredefinedFunctions;

    internal class MapFnWaterAlarm : GenericsFunctionMap<FnWaterAlarm001>
    {
        public MapFnWaterAlarm(FnWaterAlarm001 function) :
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
            this.AddObject(this.GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1: No_alarm, 2: Alarm"));
            // Writing 1 enables the alarm and writing 2 disables it.
            this.AddObject(this.GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 2, "1:Enable Alarm, 2:Disable Alarm, 2:default - no pending command"));
            // The reset delay is read from PredefinedFunction.StopAutomation.RangeOne.
            this.AddObject(this.GetObject(2, PredefinedFunction.StopAutomation.RangeOne, PartialObjectName.ResetDelay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
        }
    }
}
