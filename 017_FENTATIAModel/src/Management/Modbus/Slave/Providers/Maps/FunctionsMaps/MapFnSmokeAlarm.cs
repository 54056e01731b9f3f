/*
 * Registers the Modbus layout for a smoke alarm function in a 10-word template. After the base
 * setup, input items expose diagnostic flags, a two-word timer and the alarm state. Holding items
 * carry status with reset commands and a two-word automation stop bounded 0 to 3540.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    internal class MapFnSmokeAlarm : GenericsFunctionMap<FnSmokeAlarm001>
    {
        public MapFnSmokeAlarm(FnSmokeAlarm001 function)
            : base(function)
        {
            MapTemplateWordLenght = 10;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, null, null, null, "8 = DISABLE; 9 = OVERRIDE ON; 10 = OVERRIDE OFF"));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540, null));

            // The alarm state sits at offset 3 because the timer at 1 takes two words. Its
            // description lists 0, 1 and 2 as armed, active and disabled.
            AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateSmokeAlarmState, 1, null, null, null, "0 = ARMED, 1 = ACTIVE, 2 = DISABLED"));


            // Per the description, writing 0, 1 or 2 here triggers, stops or toggles the reset,
            // and reading gives 0 for no alarm and 1 for alarm.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, null, null, null, "STATUS:0 = NO ALARM; 1 = ALARM COMMANDS: 0 = trigger reset 1 = stop reset 2 = toggle reset"));
            // The automation stop starts at 2 and spans two words, so offsets 2 and 3 are taken.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540, null, "0 = NO ALARM; 1 = ALARM"));
        }
    }
}
