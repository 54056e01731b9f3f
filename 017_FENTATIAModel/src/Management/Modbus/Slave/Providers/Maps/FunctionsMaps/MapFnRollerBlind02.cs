/*
 * Describes the Modbus register layout for the second roller-blind function in a 46-word template.
 * It has the same entries as the first roller-blind map but a tighter layout. Movement is a single
 * word bounded 0 to 100, no tilt value is exposed, and the holding items are packed without gaps
 * between the lux pairs. SetupMap runs the base setup before adding any item.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    internal class MapFnRollerBlind02 : GenericsFunctionMap<FnRollerblind002>
    {
        public MapFnRollerBlind02(FnRollerblind002 function)
            : base(function)
        {
            MapTemplateWordLenght = 46;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, null, null, null, "8 = DISABLE; 9 = FULL UP; 10 = FULL DOWN"));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateWindIntervalSystemName, 1, null, null, null, "0 = DEFAULT; 1000 = WEAK WIND; 1010 = STRONG WIND"));
            // Per their descriptions, the wind and lux interval entries report codes such as 1000
            // for weak wind or 120 for lux threshold 3, so no bounds are passed.
            AddInputRegisterItem(GetItemIR(2, PredefinedFunction.AddStateLuxIntervalSystemName, 1, null, null, null, "100 = LUX THRESHOLD 1; 110 = LUX THRESHOLD 2; 120 = LUX THRESHOLD 3; 130 = LUX THRESHOLD 4; 140 = LUX THRESHOLD 5; 150 = LUX THRESHOLD 6"));
            AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateWindmeter, 1, 0,      10,         int.MaxValue));
            // Here movement is one word bounded 0 to 100, so the two-word luxmeter starts at 5 and
            // covers 5 and 6. The timer then takes 7 and 8.
            AddInputRegisterItem(GetItemIR(4, PredefinedFunction.AddStateMovement,  1, 0,    100,          int.MaxValue));
            AddInputRegisterItem(GetItemIR(5, PredefinedFunction.AddStateLuxmeter,  2, 0, ushort.MaxValue, null));
            AddInputRegisterItem(GetItemIR(7, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540, null));

            // The position value at 9 is bounded 0 to 100, and the up/down events at 10 and 11
            // carry no bounds. This map has no tilt item.
            AddInputRegisterItem(GetItemIR( 9, PredefinedFunction.AddStateMovementValue, 1, 0, 100, null));
            AddInputRegisterItem(GetItemIR(10, PredefinedFunction.AddOnUp,               1, null, null, null));
            AddInputRegisterItem(GetItemIR(11, PredefinedFunction.AddOnDown,             1, null, null, null));


            // The description is the same as the first roller-blind map's. Writes of 30000 to
            // 30006 select named actions, and other values are read as the xxyy tilt/movement
            // pair.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, null, null, null, "STATUS:0 = STOP; 1 = MOVING; 2 = MOVING UP; 3 = MOVING DOWN; 6 = RESETTING UP, 7 = RESETTING DOWNCOMMANDS: xxyy = 16 bit tilt (xx) and movement (yy); 30000 = Activate automatism disable (with timeout); 30001 = Deactivate automatism disable; 30002 = Full Up; 30003 = Full Down; 30004 = Stop; 30005 = Reset Up; 30006 = Reset Down"));

            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.WindSpeed.EventLowSpeedOn, 1, 0,  10, null));
            AddHoldingRegisterItem(GetItemHR(3, PredefinedFunction.WindSpeed.EventLowSpeedOff, 1, 0, 10, null));

            // The wind thresholds accept -1 as their lower bound, while the events at 2 and 3
            // start at 0 and stop at 10.
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.WindSpeed.HighSpeedLevelThreshold, 1, -1, 100, null));
            AddHoldingRegisterItem(GetItemHR(5, PredefinedFunction.WindSpeed.LowSpeedLevelThreshold,  1, -1, 100, null));

            // The high- and low-speed delays sit next to each other at 6 and 7, each bounded 0 to
            // 600.
            AddHoldingRegisterItem(GetItemHR(6, PredefinedFunction.WindSpeed.HighSpeedDelay, 1, 0, 600, null));
            AddHoldingRegisterItem(GetItemHR(7, PredefinedFunction.WindSpeed.LowSpeedDelay,  1, 0, 600, null));

            // The lux threshold/command pairs are packed with no gap: 8/9, 10/11, 12/13, 14/15 and
            // 16/17. Each threshold runs from 0 to 65,535 and each command from -1 to 100.
            AddHoldingRegisterItem(GetItemHR(8,  PredefinedFunction.LuxOptions.Thresholds[0],         1, 0, ushort.MaxValue, null));
            AddHoldingRegisterItem(GetItemHR(9,  PredefinedFunction.LuxOptions.ThresholdsCommands[0], 1, -1,       100, null));

            AddHoldingRegisterItem(GetItemHR(10, PredefinedFunction.LuxOptions.Thresholds[1],         1, 0, ushort.MaxValue, null));
            AddHoldingRegisterItem(GetItemHR(11, PredefinedFunction.LuxOptions.ThresholdsCommands[1], 1, -1,       100, null));

            AddHoldingRegisterItem(GetItemHR(12, PredefinedFunction.LuxOptions.Thresholds[2],         1, 0, ushort.MaxValue, null));
            AddHoldingRegisterItem(GetItemHR(13, PredefinedFunction.LuxOptions.ThresholdsCommands[2], 1, -1,       100, null));

            AddHoldingRegisterItem(GetItemHR(14, PredefinedFunction.LuxOptions.Thresholds[3],         1, 0, ushort.MaxValue, null));
            AddHoldingRegisterItem(GetItemHR(15, PredefinedFunction.LuxOptions.ThresholdsCommands[3], 1, -1,       100, null));

            AddHoldingRegisterItem(GetItemHR(16, PredefinedFunction.LuxOptions.Thresholds[4],         1, 0, ushort.MaxValue, null));
            AddHoldingRegisterItem(GetItemHR(17, PredefinedFunction.LuxOptions.ThresholdsCommands[4], 1, -1,       100, null));

            // The sixth lux command is registered at offset 19, with the same -1 to 100 bounds.
            AddHoldingRegisterItem(GetItemHR(19, PredefinedFunction.LuxOptions.ThresholdsCommands[5], 1, -1, 100, null));

            // The lux delay at 20 is one word, so the two-word automation stop covers 21 and 22.
            AddHoldingRegisterItem(GetItemHR(20, PredefinedFunction.LuxOptions.Delay, 1, 0, 600, null));
            AddHoldingRegisterItem(GetItemHR(21, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540, null));
        }
    }
}
