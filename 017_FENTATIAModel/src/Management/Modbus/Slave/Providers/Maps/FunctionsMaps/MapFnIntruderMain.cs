/*
 * Describes the Modbus register layout for an intruder main function in an 8-word template.
 * SetupMap runs the base setup first and then adds two input items, diagnostic flags and a timer,
 * and two holding items, status/commands and an automation stop.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    internal class MapFnIntruderMain : GenericsFunctionMap<FnIntruderMain001>
    {
        public MapFnIntruderMain(FnIntruderMain001 function)
            : base(function)
        {
            MapTemplateWordLenght = 8;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, null, null, null, "bit  8 = RESET; bit  9 = OVERRIDE DEACTIVATED; bit 10 = OVERRIDE ALARM"));
            // The third argument is 2 and the item starts at offset 1, so it covers offsets 1 and
            // 2, with bounds 0 and 3540.
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateGroupAutogalroTianableTimer, 2, 0, 3540, null));

            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, null, null, null, "STATUS:1 = ACTIVATED (in disarmed); 2 = ARMING (without alarm); 3 = ALL ARMED (without alarm); 4 = ARMED(without alarm); 5 = WARNING(arming with alarm); 6 = DISARMING (disarming time in progress); 7 = ALARM (alarm); 8 WAITING ACK.COMMANDS:0 = Armed;1 = Disarmed;2 = Enable automation;3 = Disable automation"));
            // The automation stop starts at holding offset 2, after the status entry at 0, and
            // also spans two words within 0 to 3540.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540, null));
        }
    }
}
