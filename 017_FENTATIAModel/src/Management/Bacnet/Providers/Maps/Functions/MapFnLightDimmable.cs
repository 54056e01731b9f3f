/*
 * Builds the BACnet object list for an FnLight004 function. After the base setup, it adds eighteen
 * objects, indexed 0 to 17 in call order. State and command come first, then diagnostics and three
 * read-only timers and readings as analog inputs, then the settings as analog values. Each call
 * pairs an index with one predefined-function member, a name part and an object type.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    /// <summary>
    /// BACnet objects of FnLight004.
    /// </summary>
    internal class MapFnLightDimmable : GenericsFunctionMap<FnLight004>
    {
        public MapFnLightDimmable(FnLight004 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            // Base setup runs first, before any object below is added.
            base.SetupMap();

            // Laid out as MapFnLightConst lays out its family (state, command, then the states and settings of the Modbus map in order).
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0));
            // The command is an analog output here, while the intruder and temperature maps use a
            // multi-state output.
            AddObject(GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 0));
            AddObject(GetObject(2, PredefinedFunction.AddStateDiagnosticFalgs, PartialObjectName.Diagnostic, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BITSTRING_VALUE, 0));
            AddObject(GetObject(3, PredefinedFunction.AddStateAutogalroTianableTimer, PartialObjectName.AutogalroTianableTimer, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(4, PredefinedFunction.AddStateEnergySaveTimer, PartialObjectName.EnergySaveTimer, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(5, PredefinedFunction.AddStateLuxmeter, PartialObjectName.LuxRead, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            // Settings start at index 6. This map reads the delay from
            // EnergySaveTimeoutWithEvents.DelayTimeSpan rather than from the EnergySaveTimeout
            // range that MapFnLightOnOff uses.
            AddObject(GetObject(6, PredefinedFunction.EnergySaveTimeoutWithEvents.DelayTimeSpan, PartialObjectName.EnergySave_Delay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(7, PredefinedFunction.Luxmeter.NightLevelThreshold, PartialObjectName.Lux_Threshold, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(8, PredefinedFunction.StopAutomation.RangeOne, PartialObjectName.DisableAutomationDelay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(9, PredefinedFunction.MotionDetection.EventOnAllDay, PartialObjectName.PirAction, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // Indexes 10 to 13 carry the Percentage of the S2 to S5 scenery inputs, one index per
            // input in that order.
            AddObject(GetObject(10, PredefinedFunction.InputsS2InfoScenery.Percentage, PartialObjectName.S2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(11, PredefinedFunction.InputsS3InfoScenery.Percentage, PartialObjectName.S3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(12, PredefinedFunction.InputsS4InfoScenery.Percentage, PartialObjectName.S4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(13, PredefinedFunction.InputsS5InfoScenery.Percentage, PartialObjectName.S5, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // The three CorridorLight ranges map to the night, day and all-day values at indexes
            // 14, 15 and 16.
            AddObject(GetObject(14, PredefinedFunction.CorridorLight.RangeOne, PartialObjectName.CorridorLightNightValue, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(15, PredefinedFunction.CorridorLight.RangeTwo, PartialObjectName.CorridorLightDayValue, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(16, PredefinedFunction.CorridorLight.RangeTree, PartialObjectName.CorridorLightAllDayValue, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // The last index is 17, so a new object added after it would take 18, while one
            // inserted earlier shifts all later indexes.
            AddObject(GetObject(17, PredefinedFunction.RecoverySignal.RangeOne, PartialObjectName.RestoreTimeout, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
