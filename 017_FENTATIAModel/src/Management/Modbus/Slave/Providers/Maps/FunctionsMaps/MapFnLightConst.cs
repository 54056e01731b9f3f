/*
 * Defines the 36-word Modbus map for the constant-light function FnLight005. Input register items
 * from offset 0 to 12 expose read-back state: diagnostic flags, two timers, the lux reading and
 * three dimmer percentages. Each item's word count decides where the next one begins. Holding
 * register items from offset 0 to 16 carry the status/command word and writable settings. These
 * include the energy-save delay, the virtual-off threshold, the night and motion actions, the
 * scenery values, and the corridor and recovery ranges.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    class MapFnLightConst : GenericsFunctionMap<FnLight005>
    {
        public MapFnLightConst(FnLight005 function) : base(function)
        {
            MapTemplateWordLenght = 36;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            this.AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, null, null, null, "8 = DISABLE; 9 = OVERRIDE ON; 10 OVERRIDE OFF; 11 PIR PRESENCE"));
            this.AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540));
            this.AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateEnergySaveTimer, 2, 0, 43200));
            // The lux item passes -1 as its lower number, which matches the -1 = INVALID marker in
            // its text, and 100000 as its upper one. 100000 is above 65535, so the value needs the
            // two words given here.
            this.AddInputRegisterItem(GetItemIR(5, PredefinedFunction.AddStateLuxmeter, 2, -1, 100000, null, "-1 = INVALID"));
            this.AddInputRegisterItem(GetItemIR(7, PredefinedFunction.DimmerPercentage, 2, 0, 100));
            this.AddInputRegisterItem(GetItemIR(9, PredefinedFunction.DimmerPercentageZone1, 2, 0, 100));
            this.AddInputRegisterItem(GetItemIR(11, PredefinedFunction.DimmerPercentageZone2, 2, 0, 100));
            
            // One word holds both the read status (0 or 1) and the written commands. Codes 1 to 5
            // select scenes, codes from 6 up are a lux target, 30001 and 30002 trigger sequences,
            // and 60000 and 60001 switch the automation disable.
            this.AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, -1, 65535, null, "STATUS0 = OFF; 1 = ONCOMMANDS: 0=OFF; 1=S1 + retrigger; 2=S2 + retrigger; 3=S3 + retrigger; 4=S4 + retrigger; 5=S5 + retrigger; 6..MaxLuxRange = Lux  + retrigger; 30001=trigger sequence1; 30002= trigger sequence2; 60000=Activate automatism disabled (with timeout); 60001=Deactivate automatism disable"));
            this.AddHoldingRegisterItem(GetItemHR(1, PredefinedFunction.EnergySaveTimeoutWithEvents.DelayTimeSpan, 2, 0, 2000));
            this.AddHoldingRegisterItem(GetItemHR(3, PredefinedFunction.ConstantLightSettings.VirtualOffLevelThreshold, 2, 0, 2000));
            this.AddHoldingRegisterItem(GetItemHR(5, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540));
            // Uses the command word's action codes without 60000 and 60001, and adds -1 for no
            // action.
            this.AddHoldingRegisterItem(GetItemHR(7, PredefinedFunction.EnergySaveTimeoutWithEvents.ActionOnNightTime, 1, null, null, null, "-1 = no action; 0 = OFF; 1 = S1; 2 = S2; 3 = S3; 4 = S4; 5 = S5; 6..MaxLuxRange = Lux; 30001 = trigger sequence1; 30002 = trigger sequence2"));
            this.AddHoldingRegisterItem(GetItemHR(8, PredefinedFunction.MotionDetection.EventOnAllDay, 1, null, null, null, "0 = OFF; 1 = S1; 2 = S2; 3 = S3; 4 = S4; 5 = S5; 6..MaxLuxRange = LUX"));
            this.AddHoldingRegisterItem(GetItemHR(9, PredefinedFunction.MotionDetection.PirRetriggersOnlyIfDimmerIsOff, 1, null, null, null, "0 = FALSE; 1 = TRUE"));
            // Scenery values for S2 to S5 sit in consecutive single words from offset 10 to 13; S1
            // has no item here.
            this.AddHoldingRegisterItem(GetItemHR(10, PredefinedFunction.InputsS2InfoScenery.Value, 1, 0, 100));
            this.AddHoldingRegisterItem(GetItemHR(11, PredefinedFunction.InputsS3InfoScenery.Value, 1, 0, 100));
            this.AddHoldingRegisterItem(GetItemHR(12, PredefinedFunction.InputsS4InfoScenery.Value, 1, 0, 100));
            this.AddHoldingRegisterItem(GetItemHR(13, PredefinedFunction.InputsS5InfoScenery.Value, 1, 0, 100));
            this.AddHoldingRegisterItem(GetItemHR(14, PredefinedFunction.CorridorLight.RangeOne, 2));
            this.AddHoldingRegisterItem(GetItemHR(16, PredefinedFunction.RecoverySignal.RangeOne, 1));
        }
    }
}
