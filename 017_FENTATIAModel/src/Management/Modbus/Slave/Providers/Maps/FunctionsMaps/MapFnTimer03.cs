/*
 * Maps the FnTimer003 timer onto an 8-word Modbus template. It follows the FnTimer002 layout but
 * has only the delay-off counter and a single timeout range.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    class MapFnTimer03 : GenericsFunctionMap<FnTimer003>
    {
        public MapFnTimer03(FnTimer003 function) : base(function)
        {
            MapTemplateWordLenght = 8;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            this.AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateTimerType, 1, null, null, null,"0 = DELAY; 1 = INTERVAL; 2 = OSCILLATOR"));
            // The delay-off counter takes offset 1, directly after the one-word timer type,
            // because this map has no delay-on item.
            this.AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateDelayOffTimer, 2 , 0 , 86400));
            // Reading gives 0 for off or 1 for on; writing 0 resets the timer and 1 triggers it,
            // as the text lists.
            this.AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, null, null, null, "STATUS:0 = OFF; 1 = ONCOMMANDS: 0 = RESET; 1 = TRIGGER"));
            this.AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.OnOffTimeouts.RangeOne, 2, 0, 86400));
        }
    }
}
