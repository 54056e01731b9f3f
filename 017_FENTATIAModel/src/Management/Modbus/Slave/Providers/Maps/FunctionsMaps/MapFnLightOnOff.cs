/*
 * Builds the Modbus register map for an on/off light function with a 26-word template. SetupMap
 * runs the base setup first. It then registers input items for diagnostic flags, timers, the
 * active lux interval and the luxmeter reading. Holding items cover status/commands, the
 * energy-save timeout, luxmeter night settings, an automation stop and two presence-detector
 * switches.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    internal class MapFnLightOnOff : GenericsFunctionMap<FnLight002>
    {
        public MapFnLightOnOff(FnLight002 function)
            : base(function)
        {
            MapTemplateWordLenght = 26;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, null, null, null, "bit  8 = DISABLE; bit  9 = Override ON; bit 10 = Override OFF; bit 11 = PIR presence"));
            // This two-word timer covers offsets 1 and 2, so the lux interval entry starts at 3.
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540, null));

            AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateLuxIntervalSystemName, 1, 0, 5000, null, "None = -1; Default = 0; Night = 10; Day = 20"));
            // The energy-save timer takes two words at 4 and 5, and the luxmeter reading follows
            // at 6.
            AddInputRegisterItem(GetItemIR(4, PredefinedFunction.AddStateEnergySaveTimer, 2, 0, 43_200, null));

            // In this map, only this item passes int.MaxValue as its sixth argument. Its upper
            // bound is ushort.MaxValue, which is 65,535.
            AddInputRegisterItem(GetItemIR(6, PredefinedFunction.AddStateLuxmeter, 2, 0, ushort.MaxValue, int.MaxValue));

            // The status description lists command codes. Values 1000 and 1001 switch automation
            // off and on, apart from the plain on/off/toggle codes 0 to 2.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, null, null, null, "STATUS: 0 = OFF; 1 = ON; COMMANDS: 0 = OFF; 1 = ON + Retrigger; Retrigger; 2 = Toggle + Retrigger; 1000 = Disable Automation; 1001 = Enable Automation"));

            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.EnergySaveTimeout.RangeOne, 2, 0, 43_200, null));

            // Holding offsets 4 to 7 hold one-word luxmeter settings: the night threshold (0 to
            // 2000), the on delay (0 to 600), and the two night-edge events, whose descriptions
            // allow -1 for no action.
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.Luxmeter.NightLevelThreshold, 1, 0, 2000, null));
            AddHoldingRegisterItem(GetItemHR(5, PredefinedFunction.Luxmeter.DelayOn, 1, 0, 600, null));

            AddHoldingRegisterItem(GetItemHR(6, PredefinedFunction.Luxmeter.EventOnNightBegin, 1, null, null, null, "-1 = NO ACTION; 0 = OFF; 1 = ON"));
            AddHoldingRegisterItem(GetItemHR(7, PredefinedFunction.Luxmeter.EventOnNightEnd, 1, null, null, null, "-1 = NO ACTION; 0 = OFF; 1 = ON"));

            // The two-word automation stop covers offsets 8 and 9, so the two PIR flags follow at
            // 10 and 11, each documented as 0 or 1.
            AddHoldingRegisterItem(GetItemHR(8, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540, null));

            AddHoldingRegisterItem(GetItemHR(10, PredefinedFunction.Luxmeter.IsPirEnabledDuringDay, 1, null, null, null, "0 = FALSE, 1 = TRUE"));
            AddHoldingRegisterItem(GetItemHR(11, PredefinedFunction.MotionDetection.AllowPirToSwitchOn, 1, null, null, null, "0 = FALSE, 1 = TRUE"));
        }
    }
}
