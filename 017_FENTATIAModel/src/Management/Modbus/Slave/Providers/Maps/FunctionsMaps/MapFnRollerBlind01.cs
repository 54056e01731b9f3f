/*
 * Describes the Modbus register layout for the first roller-blind function, reserving a 60-word
 * template. After the base setup, SetupMap adds input items for diagnostic flags, the wind and lux
 * interval states, the wind, movement and luxmeter readings, a timer, position and tilt values,
 * and up/down events. It then adds holding items for status and commands, wind-speed events,
 * thresholds and delays, five lux threshold/command pairs plus a sixth command, a lux delay and an
 * automation stop. Input and holding offsets are counted separately, so both start at 0.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    internal class MapFnRollerBlind01 : GenericsFunctionMap<FnRollerblind001>
    {
        public MapFnRollerBlind01(FnRollerblind001 function)
            : base(function)
        {
            MapTemplateWordLenght = 60;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, null, null, null, "8 = DISABLE; 9 = FULL UP; 10 = FULL DOWN"));
            // The wind and lux interval entries pass no bounds. Their descriptions give the
            // allowed codes instead, such as 1010 for strong wind or 150 for lux threshold 6.
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateWindIntervalSystemName, 1, null, null, null, "0 = DEFAULT; 1000 = WEAK WIND; 1010 = STRONG WIND"));
            AddInputRegisterItem(GetItemIR(2, PredefinedFunction.AddStateLuxIntervalSystemName, 1, null, null, null, "100 = LUX THRESHOLD 1; 110 = LUX THRESHOLD 2; 120 = LUX THRESHOLD 3; 130 = LUX THRESHOLD 4; 140 = LUX THRESHOLD 5; 150 = LUX THRESHOLD 6"));
            // The windmeter and movement entries pass int.MaxValue as the sixth argument, while
            // the luxmeter at 6 passes null. Movement covers 4 and 5 and the luxmeter covers 6 and
            // 7, each bounded 0 to 65,535.
            AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateWindmeter, 1, 0,      10,         int.MaxValue));
            AddInputRegisterItem(GetItemIR(4, PredefinedFunction.AddStateMovement,  2, 0,  65_535,         int.MaxValue));
            AddInputRegisterItem(GetItemIR(6, PredefinedFunction.AddStateLuxmeter,  2, 0,  65_535, null));
            AddInputRegisterItem(GetItemIR(8, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540, null));

            // The one-word position and tilt values at 10 and 11 are bounded 0 to 100. The up/down
            // events at 12 and 13 carry no bounds.
            AddInputRegisterItem(GetItemIR(10, PredefinedFunction.AddStateMovementValue, 1, 0, 100, null));
            AddInputRegisterItem(GetItemIR(11, PredefinedFunction.AddStateTiltValue, 1, 0, 100, null));
            AddInputRegisterItem(GetItemIR(12, PredefinedFunction.AddOnUp, 1, null, null, null));
            AddInputRegisterItem(GetItemIR(13, PredefinedFunction.AddOnDown, 1, null, null, null));


            // Per the description, a written value of 30000 or above picks a named action, such as
            // 30002 for Full Up or 30004 for Stop. Other values are read as a tilt/movement pair
            // in xxyy form.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, null, null, null, "STATUS:0 = STOP; 1 = MOVING; 2 = MOVING UP; 3 = MOVING DOWN; 6 = RESETTING UP, 7 = RESETTING DOWNCOMMANDS: xxyy = 16 bit tilt (xx) and movement (yy); 30000 = Activate automatism disable (with timeout); 30001 = Deactivate automatism disable; 30002 = Full Up; 30003 = Full Down; 30004 = Stop; 30005 = Reset Up; 30006 = Reset Down"));

            // The weak-wind on and off events are one word each, bounded 0 to 10, the same range
            // as the windmeter input.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.WindSpeed.EventLowSpeedOn, 1, 0,  10, null));
            AddHoldingRegisterItem(GetItemHR(3, PredefinedFunction.WindSpeed.EventLowSpeedOff, 1, 0, 10, null));

            // The wind thresholds allow -1 as their lower bound, unlike the event entries at 2 and
            // 3, which start at 0.
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.WindSpeed.HighSpeedLevelThreshold, 1, -1, 100, null));
            AddHoldingRegisterItem(GetItemHR(5, PredefinedFunction.WindSpeed.LowSpeedLevelThreshold,  1, -1, 100, null));

            // The wind delays are one-word items at offsets 6 and 8, each bounded 0 to 600.
            AddHoldingRegisterItem(GetItemHR(6, PredefinedFunction.WindSpeed.HighSpeedDelay, 1, 0, 600, null));
            AddHoldingRegisterItem(GetItemHR(8, PredefinedFunction.WindSpeed.LowSpeedDelay,  1, 0, 600, null));

            // Each lux threshold is a one-word value from 0 to 65,535, followed by its command
            // from -1 to 100. The pairs start every three offsets: 10, 13, 16, 19 and 22.
            AddHoldingRegisterItem(GetItemHR(10, PredefinedFunction.LuxOptions.Thresholds[0],         1, 0, ushort.MaxValue, null));
            AddHoldingRegisterItem(GetItemHR(11, PredefinedFunction.LuxOptions.ThresholdsCommands[0], 1, -1,       100, null));

            AddHoldingRegisterItem(GetItemHR(13, PredefinedFunction.LuxOptions.Thresholds[1],         1, 0, ushort.MaxValue, null));
            AddHoldingRegisterItem(GetItemHR(14, PredefinedFunction.LuxOptions.ThresholdsCommands[1], 1, -1,       100, null));

            AddHoldingRegisterItem(GetItemHR(16, PredefinedFunction.LuxOptions.Thresholds[2],         1, 0, ushort.MaxValue, null));
            AddHoldingRegisterItem(GetItemHR(17, PredefinedFunction.LuxOptions.ThresholdsCommands[2], 1, -1,       100, null));

            AddHoldingRegisterItem(GetItemHR(19, PredefinedFunction.LuxOptions.Thresholds[3],         1, 0, ushort.MaxValue, null));
            AddHoldingRegisterItem(GetItemHR(20, PredefinedFunction.LuxOptions.ThresholdsCommands[3], 1, -1,       100, null));

            AddHoldingRegisterItem(GetItemHR(22, PredefinedFunction.LuxOptions.Thresholds[4],         1, 0, ushort.MaxValue, null));
            AddHoldingRegisterItem(GetItemHR(23, PredefinedFunction.LuxOptions.ThresholdsCommands[4], 1, -1,       100, null));

            // The sixth lux command is registered at offset 26, with the same -1 to 100 bounds as
            // the other commands.
            AddHoldingRegisterItem(GetItemHR(26, PredefinedFunction.LuxOptions.ThresholdsCommands[5], 1, -1, 100, null));

            // The lux delay at 27 is one word, and the two-word automation stop then takes 28 and
            // 29.
            AddHoldingRegisterItem(GetItemHR(27, PredefinedFunction.LuxOptions.Delay, 1, 0, 600, null));
            AddHoldingRegisterItem(GetItemHR(28, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540, null));
        }
    }
}
