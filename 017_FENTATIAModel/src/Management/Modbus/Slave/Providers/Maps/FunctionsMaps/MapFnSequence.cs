/*
 * Lays out the Modbus slave registers for an FnSequence001 function within a 12-word template:
 * after the base setup, four input items take offsets 0 to 5 and two holding items take 0 and 2 to
 * 3.
 */
using FENTATIA.Model.PredefinedFunctions;
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// I17 - Stato blocco diagnostica
    /// I18 - Output attivo
    /// I19-20 - TimerCountDown
    /// I21-22 - Tempo attivazione automatismo
    /// ------------------------------------
    /// H17 - Stato sequenza
    /// H18-19 - Tempo di disabilitazione automatismo
    ///     FNCN = 30
    /// </summary>
    internal class MapFnSequence : GenericsFunctionMap<FnSequence001>
    {
        public MapFnSequence(FnSequence001 function) : base(function)
        {
            MapTemplateWordLenght = 12;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, default, default, default, "8 = DISABLE; 9 = OVERRIDE ON; 10 = OVERRIDE OFF"));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateActiveOutput, 1));
            // Passes no range, so this count-down item keeps whatever min and max GetItemIR
            // defaults to, as does the active-output item above.
            AddInputRegisterItem(GetItemIR(2, PredefinedFunction.AddStateCountDownTimer, 2));
            AddInputRegisterItem(GetItemIR(4, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540));
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, default, default, default, "STATUS:0 = STOPPED; 1 = STARTED; 2 = PAUSEDCOMMANDS:0 = Stop; 1 = START; 2= PAUSE; 1000 = Activate automatism disabled (with timeout); 1001 = Deactivate automatism disable"));
            // Starts at 2, leaving holding offset 1 unused after the one-word status.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540));
        }
    }
}
