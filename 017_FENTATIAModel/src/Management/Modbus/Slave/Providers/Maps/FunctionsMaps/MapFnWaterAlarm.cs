/*
 * Registers the Modbus layout for a water alarm function in a 10-word template. After the base
 * setup, input items expose diagnostic flags, a two-word timer and the alarm state. Holding items
 * carry status with reset commands and a two-word automation stop bounded 0 to 3540.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    internal class MapFnWaterAlarm : GenericsFunctionMap<FnWaterAlarm001>
    {
        public MapFnWaterAlarm(FnWaterAlarm001 function)
            : base(function)
        {
            MapTemplateWordLenght = 10;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, null, null, null, "8 = DISABLE; 9 = OVERRIDE ON; 10 = OVERRIDE OFF"));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540, null));

            // The water alarm state follows the two-word timer at offset 3. Its description lists
            // 0, 1 and 2 as armed, active and disabled.
            AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateWaterAlarmState, 1, null, null, null, "0 = ARMED, 1 = ACTIVE, 2 = DISABLED"));


            // Per the description, writing 0, 1 or 2 triggers, stops or toggles the reset, and
            // reading gives 0 for no alarm and 1 for alarm.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, null, null, null, "STATUS:0 = NO ALARM; 1 = ALARM COMMANDS: 0 = trigger reset 1 = stop reset 2 = toggle reset"));
            // The automation stop begins at holding offset 2, after the status entry at 0, and
            // covers two words, 2 and 3.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540, null, "0 = NO ALARM; 1 = ALARM"));
        }
    }
}
