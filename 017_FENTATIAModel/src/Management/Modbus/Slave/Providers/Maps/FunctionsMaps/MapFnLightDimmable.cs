/*
 * Builds the 52-word Modbus map for the dimmable light function FnLight004. Five input register
 * items at offsets 0 to 7 report diagnostic flags, two timers, the active lux interval and the lux
 * reading. Holding register items from offset 0 to 25 start with the status/command word, followed
 * by writable settings. These are the energy-save delay and actions, the luxmeter threshold, delay
 * and night events, and the motion-detection events. They also cover the S2 to S5 scenery
 * percentages, three corridor ranges and a recovery range.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    class MapFnLightDimmable : GenericsFunctionMap<FnLight004>
    {
        public MapFnLightDimmable(FnLight004 function) : base(function)
        {
            MapTemplateWordLenght = 52;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            this.AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, null, null, null, "8 = DISABLE; 9 = OVERRIDE ON; 10 OVERRIDE OFF; 11 PIR PRESENCE"));
            this.AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540));
            // A single word whose text names the intervals by code: -1 none, 0 default, 10 night
            // and 20 day.
            this.AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateLuxIntervalSystemName, 1, 0, 5000, null, "-1 = NONE; 0 = DEFAULT; 10 = NIGHT; 20 = DAY"));
            this.AddInputRegisterItem(GetItemIR(4, PredefinedFunction.AddStateEnergySaveTimer, 2, 0, 43200));
            this.AddInputRegisterItem(GetItemIR(6, PredefinedFunction.AddStateLuxmeter, 2, 0, 65535));

            // Unlike the constant-light map, values 10 to 100 here mean an output or position
            // percentage, not lux. Scene codes 1 to 5, sequence triggers 30001 and 30002, and
            // codes 60000 and 60001 share the same word.
            this.AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, null, null, null, "STATUS0= OFF;10..100 = output %COMMANDS: 0=OFF; 1=S1 + retrigger; 2=S2 + retrigger; 3=S3 + retrigger; 4=S4 + retrigger; 5=S5 + retrigger; 10..100 = Position %  + retrigger; 30001=trigger sequence1; 30002= trigger sequence2; 60000=Activate automatism disabled (with timeout); 60001=Deactivate automatism disable"));
            this.AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.EnergySaveTimeoutWithEvents.DelayTimeSpan, 2, 0, 2000));
            this.AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.Luxmeter.NightLevelThreshold, 1, 0, 2000));
            this.AddHoldingRegisterItem(GetItemHR(5, PredefinedFunction.Luxmeter.DelayOn, 1, 0, 600));
            this.AddHoldingRegisterItem(GetItemHR(6, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540));
            this.AddHoldingRegisterItem(GetItemHR(8, PredefinedFunction.EnergySaveTimeoutWithEvents.ActionOnNightTime, 1, null, null, null, "0 = OFF; 1 = S1; 2 = S2; 3 = S3; 4 = S4; 5 = S5; 10..100 = POSITION %; 60001 = TRIGGER SEQUENCE 1; 60002 = TRIGGER SEQUENCE 2"));
            // This item has no description text, unlike the night-time action before it.
            this.AddHoldingRegisterItem(GetItemHR(9, PredefinedFunction.EnergySaveTimeoutWithEvents.ActionOnDayTime, 1));
            this.AddHoldingRegisterItem(GetItemHR(10, PredefinedFunction.EnergySaveTimeoutWithEvents.ActionOnAllDayTime, 1, null, null, null, "-1 = NO ACTION; 0 = OFF; 1 = S1; 2 = S2; 3 = S3; 4 = S4; 5 = S5; 10..100 = POSITION %"));
            this.AddHoldingRegisterItem(GetItemHR(11, PredefinedFunction.Luxmeter.EventOnNightBegin, 1, null, null, null, "-1 = NO ACTION; 0 = OFF; 1 = S1; 2 = S2; 3 = S3; 4 = S4; 5 = S5; 10..100 = POSITION %"));
            this.AddHoldingRegisterItem(GetItemHR(12, PredefinedFunction.Luxmeter.EventOnNightEnd, 1));
            this.AddHoldingRegisterItem(GetItemHR(13, PredefinedFunction.Luxmeter.IsPirEnabledDuringDay, 1, null, null, null, "0 = FALSE; 1 = TRUE"));
            // Motion events add a retrigger to each scene or position code, as the command word
            // does.
            this.AddHoldingRegisterItem(GetItemHR(14, PredefinedFunction.MotionDetection.EventOnNightBegin, 1, null, null, null, "0 = OFF; 1 = S1 + RETRIGGER; 2 = S2+ RETRIGGER; 3 = S3+ RETRIGGER; 4 = S4+ RETRIGGER; 5 = S5+ RETRIGGER; 10..100 = POSITION %+ RETRIGGER"));
            this.AddHoldingRegisterItem(GetItemHR(15, PredefinedFunction.MotionDetection.EventOnNightEnd, 1));
            this.AddHoldingRegisterItem(GetItemHR(16, PredefinedFunction.MotionDetection.EventOnAllDay, 1, null, null, null, "0 = OFF; 1 = S1; 2 = S2; 3 = S3; 4 = S4; 5 = S5; 10..100 = POSITION %"));
            this.AddHoldingRegisterItem(GetItemHR(17, PredefinedFunction.MotionDetection.AllowPirToSwitchOn, 1, null, null, null, "0 = FALSE; 1 = TRUE"));
            // Scenery items here use the Percentage member, while the constant-light map uses
            // Value. Each is passed 0 and 100.
            this.AddHoldingRegisterItem(GetItemHR(18, PredefinedFunction.InputsS2InfoScenery.Percentage, 1, 0, 100));
            this.AddHoldingRegisterItem(GetItemHR(19, PredefinedFunction.InputsS3InfoScenery.Percentage, 1, 0, 100));
            this.AddHoldingRegisterItem(GetItemHR(20, PredefinedFunction.InputsS4InfoScenery.Percentage, 1, 0, 100));
            this.AddHoldingRegisterItem(GetItemHR(21, PredefinedFunction.InputsS5InfoScenery.Percentage, 1, 0, 100));
            // The three corridor ranges take one word each, at offsets 22, 23 and 24, while the
            // constant-light map gives RangeOne two words.
            this.AddHoldingRegisterItem(GetItemHR(22, PredefinedFunction.CorridorLight.RangeOne, 1, 0, 100));
            this.AddHoldingRegisterItem(GetItemHR(23, PredefinedFunction.CorridorLight.RangeTwo, 1, 0, 100));
            this.AddHoldingRegisterItem(GetItemHR(24, PredefinedFunction.CorridorLight.RangeTree, 1, 0, 100));
            // Offset 25 is the last holding item, so the holding items span words 0 to 25.
            this.AddHoldingRegisterItem(GetItemHR(25, PredefinedFunction.RecoverySignal.RangeOne, 1));
        }
    }
}
