/*
 * Describes the Modbus register layout for an intruder zone function in a 10-word template. After
 * the base setup, SetupMap adds input items for diagnostic flags and the arming and disarming
 * timers, then holding items for status/commands and two alarm-signal ranges.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    internal class MapFnIntruderZone : GenericsFunctionMap<FnIntruderSec002>
    {
        public MapFnIntruderZone(FnIntruderSec002 function)
            : base(function)
        {
            MapTemplateWordLenght = 10;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, null, null, null, "8 = DISABLE; 9 = OVERRIDE ALARM; 10 = OVERRIDE DEACTIVATED (without alarm)"));
            // The arming and disarming timers take one word each, at offsets 1 and 2, and share
            // the bounds 0 to 300.
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateArmingTimer, 1, 0, 300, null));
            AddInputRegisterItem(GetItemIR(2, PredefinedFunction.AddStateDisarmingTimer, 1, 0, 300, null));


            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, null, null, null, "0 = DEACTIVATED; 1 = ACTIVATED (in disarmed); 2 = ARMING (without alarm); 3 = WARNING (without alarm); 4 = ARMED(without alarm); 6 = PREALARM (disarming time in progress); 7 = ALARM (alarm)"));
            // The two alarm-signal ranges take holding offsets 2 and 3, after the status entry at
            // 0, and have the same 0 to 300 bounds as the timers.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.AlarmSignals.RangeOne, 1, 0, 300, null));
            AddHoldingRegisterItem(GetItemHR(3, PredefinedFunction.AlarmSignals.RangeTwo, 1, 0, 300, null));
        }
    }
}
