using FENTATIA.Model.PredefinedFunctions;
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    //###############################################################################
    //FNCN = 20
    //Detailed infos on signal status
    /// <summary>
    /// I17 - Stato blocco diagnostica
    /// I18-19 - Tempo attivazione automatismo
    /// ------------------------------------
    /// H17 - Stato automatismo
    /// H18-19 - Tempo di disabilitazione automatismo
    // </summary>
    //------------
    //S = 0x02
    //DT = 1
    //UT = 0
    //FN = 20
    internal class MapFnTempSysHeat : GenericsFunctionMap<FnTemperatureSystemHeat002>
    {
        /// <summary>
        /// Maps one heating-system function. It has only a flag word, a timer and a command word
        /// with a disable time.
        /// </summary>
        public MapFnTempSysHeat(FnTemperatureSystemHeat002 function) : base(function)
        {
            // The template reserves 8 words, and the largest offset used is 3 (a two-word item at
            // 2).
            MapTemplateWordLenght = 8;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, default, default, default, "8 = DISABLE; 9 = OVERRIDE ON; 10 = OVERRIDE OFF"));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540));
            // Commands 1000 and 1001 turn the timed automation disable on and off; values 0 to 2
            // switch the system itself.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, default, default, default, "STATUS:0 = DEACTIVATED; 1 = ACTIVATEDCOMMANDS:0 = Deactive1 = Active; 2 = Toggle; 1000 = Activate automatism disable (with timeout); 1001 = Deactivate automatism disabled"));
            // Holding offset 1 is not used, so the two-word disable time starts at 2, leaving the
            // status word alone at 0.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540));
        }
    }
}
