/*
 * Exposes a constant light function as BACnet objects. After the base map's setup it adds an
 * on/off state, an analog command output, a diagnostic bit string, and timer, lux and dimmer
 * readings. It then adds a binary input and analog values for delays, the lux threshold, scenery
 * levels S2 to S5, corridor light and the restore timeout. Each object is built by GetObject from
 * a number, a function property, a name part, an object type, a further number and an optional
 * note, then registered with AddObject.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    class MapFnLightConst : GenericsFunctionMap<FnLight005>
    {
        public MapFnLightConst(FnLight005 function) : base(function)
        {
        }
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {

            // Here 1 is On and 2 is Off, the reverse of the temperature regulation map's 1: Off,
            // 2: On, so clients must read this map's own note.
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, note:"1: On, 2: Off" ));


            // The command is an analog output, so it can take 0 and large values. Its note reads
            // small values as on, off or scenery choices and values from 10 up as a lux target;
            // for example, writing 500 sets 500 lux.
            AddObject(GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 2,"0: Off, 1: On, 1:Set S1, 2:Set S2, 3:Set S3, 4:Set S4, 5:Set S5, >=10: Set Lux"));

            // The diagnostic flags are exposed as a bit string value, so clients read them
            // together as bits of one object.
            AddObject(GetObject(2, PredefinedFunction.AddStateDiagnosticFalgs, PartialObjectName.Diagnostic, BACNET_OBJECT_TYPE.OBJECT_BITSTRING_VALUE, 0));
            AddObject(GetObject(3, PredefinedFunction.AddStateAutogalroTianableTimer, PartialObjectName.AutogalroTianableTimer, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(4, PredefinedFunction.AddStateEnergySaveTimer, PartialObjectName.EnergySaveTimer, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(5, PredefinedFunction.AddStateLuxmeter, PartialObjectName.LuxRead, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            // The dimmer level is read as one overall percentage at 6 and one per zone at 7 and 8.
            AddObject(GetObject(6, PredefinedFunction.DimmerPercentage, PartialObjectName.DimmerPercentage, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(7, PredefinedFunction.DimmerPercentageZone1, PartialObjectName.DimmerPercentageZone1, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(8, PredefinedFunction.DimmerPercentageZone2, PartialObjectName.DimmerPercentageZone2, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(9, PredefinedFunction.EnergySaveTimeoutWithEvents.DelayTimeSpan, PartialObjectName.EnergySave_Delay, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(10, PredefinedFunction.ConstantLightSettings.VirtualOffLevelThreshold, PartialObjectName.Lux_Threshold, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(11, PredefinedFunction.StopAutomation.RangeOne, PartialObjectName.DisableAutomationDelay, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(12, PredefinedFunction.EnergySaveTimeoutWithEvents.ActionOnNightTime, PartialObjectName.EnergySave_Delay, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(13, PredefinedFunction.MotionDetection.EventOnAllDay, PartialObjectName.PirAction, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // This flag is a binary input, the only two-state object in this map; the other
            // settings are analog values.
            AddObject(GetObject(14, PredefinedFunction.MotionDetection.PirRetriggersOnlyIfDimmerIsOff, PartialObjectName.PirRetriggersOnlyIfDimmerIsOff, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, 0));
            AddObject(GetObject(15, PredefinedFunction.InputsS2InfoScenery.Value, PartialObjectName.S2, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(16, PredefinedFunction.InputsS3InfoScenery.Value, PartialObjectName.S3, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(17, PredefinedFunction.InputsS4InfoScenery.Value, PartialObjectName.S4, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(18, PredefinedFunction.InputsS5InfoScenery.Value, PartialObjectName.S5, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(19, PredefinedFunction.CorridorLight.RangeOne, PartialObjectName.CorridorLightAllDayValue, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // The further number is 5 here, while every other object in this map except the
            // command uses 0.
            AddObject(GetObject(20, PredefinedFunction.RecoverySignal.RangeOne, PartialObjectName.RestoreTimeout, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 5));
        }
    }
}
