/*
 * Builds the BACnet map for a car heating function, adding five objects after the generic setup.
 * These are a multi-state on/off state, a temperature analog input, a multi-state command output,
 * and low and high temperature limits as analog values.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnCarHeating : GenericsFunctionMap<FnCarHeating001>
    {
        public MapFnCarHeating(FnCarHeating001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The state is multi-state, so its text numbers On as 1 and Off as 2, starting at 1
            // rather than the 0 used by binary entries.
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1: On, 2: Off"));
            AddObject(GetObject(1, PredefinedFunction.AddStateTemperature, PartialObjectName.Temperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            // The command entry passes 2 in the numeric slot, which matches the default its text
            // lists.
            AddObject(GetObject(2, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 2, "1: Start, 2:Stop, 2:default - no pending command"));
            AddObject(GetObject(3, PredefinedFunction.Temperature.TemperatureLow, PartialObjectName.LowLimit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(4, PredefinedFunction.Temperature.TemperatureHigh, PartialObjectName.HighLimit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
