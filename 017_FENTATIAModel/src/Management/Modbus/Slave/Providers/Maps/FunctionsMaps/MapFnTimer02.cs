/*
 * Maps the FnTimer002 timer onto a 12-word Modbus template. Input items report the timer type and
 * the running delay-on and delay-off counters. Holding items take the status/command word and the
 * two timeout ranges.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    class MapFnTimer02 : GenericsFunctionMap<FnTimer002>
    {
        public MapFnTimer02(FnTimer002 function) : base(function)
        {
            MapTemplateWordLenght = 12;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            // Type code 0, 1 or 2 selects delay, interval or oscillator, as listed in the text.
            this.AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateTimerType, 1, null, null, null, "0 = DELAY; 1 = INTERVAL; 2 = OSCILLATOR"));
            this.AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateDelayOnTimer, 2, 0, 86400));
            this.AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateDelayOffTimer, 2, 0, 86400));
            this.AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, null, null, null, "STATUS:0 = OFF; 1 = ONCOMMANDS: 0 = RESET; 1 = TRIGGER"));
            // Each timeout range takes two words, at offsets 2 and 4, and is passed 0 and 86400,
            // the same pair as the counters.
            this.AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.OnOffTimeouts.RangeOne, 2, 0, 86400));
            this.AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.OnOffTimeouts.RangeTwo, 2, 0, 86400));
        }
    }
}
