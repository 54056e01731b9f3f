/*
 * Builds the Modbus register map for an FnDimmerSequence001 function on a 12-word template. Input
 * register items report diagnostic flags, the active output and two timers. Holding register items
 * carry the status/command word and the automation stop range. Each item gets an offset and a word
 * count, and some also get a pair of numbers and a text listing what the codes mean.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    class MapFnDimmerSequence : GenericsFunctionMap<FnDimmerSequence001>
    {
        public MapFnDimmerSequence(FnDimmerSequence001 function) : base(function)
        {
            MapTemplateWordLenght = 12;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            this.AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, null, null, null, "8 = DISABLE; 9 = OVERRIDE RUN; 10 = OVERRIDE STOP"));
            this.AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateActiveOutput, 1));
            this.AddInputRegisterItem(GetItemIR(2, PredefinedFunction.AddStateCountDownTimer, 2));
            // Offsets follow from the word counts: offset 2 plus 2 words gives 4, so this two-word
            // item takes words 4 and 5.
            this.AddInputRegisterItem(GetItemIR(4, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540));
            // The text lists what the word reads back, states 0 to 3, and the commands that can be
            // written to it, including 1000 and 1001.
            this.AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, null, null, null, "STATUS:0 = STOPPED; 1 = STARTED; 2 = PAUSED 3 = RESTOREDCOMMANDS: 0 = Stop; 1 = START; 2 = PAUSE/START; 1000 = Activate automatism disable (with timeout); 1001 = Deactivate automatism disable"));
            this.AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.StopAutomation.RangeOne, 2,0, 3540));
            
        }
    }
}
