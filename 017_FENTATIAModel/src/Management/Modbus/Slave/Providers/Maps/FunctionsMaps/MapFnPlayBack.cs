using FENTATIA.Model.PredefinedFunctions;
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    //0x17 = 23
    //Detailed infos on signal status
    /// <summary>
    /// I17 - Stato blocco diagnostica
    /// I18 - Tempo attivazione automatismo
    /// ------------------------------------
    /// H17 - Stato automatismo
    /// Tempo di disabilitazione automatismo
    /// </summary>
    internal class MapFnPlayBack : GenericsFunctionMap<FnPlayback001>
    {
        /// <summary>
        /// Maps one playback function. Both timers here are a single word each, unlike the two-word
        /// timers in the other maps.
        /// </summary>
        public MapFnPlayBack(FnPlayback001 function) : base(function)
        {
            // The template reserves 8 words.
            MapTemplateWordLenght = 8;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, default, default, default, "8 = DISABLE; 9 = OVERRIDE ON; 10 = OVERRIDE OFF"));
            // Only one word is used here, and 3540 still fits in 16 bits.
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateAutogalroTianableTimer, 1, 0, 3540));
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, default, default, default, "0 = STOPPED; 1 = STARTED; 2 = PAUSED"));
            // The disable time is a single word at offset 2, with offset 1 left empty.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.StopAutomation.RangeOne, 1, 0, 3540));
        }
    }
}
