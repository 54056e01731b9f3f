/*
 * Describes the Modbus slave layout of an FnCarHeating001 function: the constructor fixes the
 * template length at 16 words, and SetupMap, after the base setup, registers five input-register
 * items and four holding-register items at word offsets inside that template. Each item call gives
 * an offset, a predefined name, a width and, optionally, a range and a value description.
 */
using FENTATIA.Model.PredefinedFunctions;
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    //###############################################################################
    //FNCN = 22
    //Detailed infos on signal status
    /// <summary>
    /// I17 - Stato blocco diagnostica
    /// I18 - Stato feedback
    /// I19 - Temperatura
    /// I20 - Innesco a lungo
    /// I21-22 - Tempo attivazione automatismo
    /// ------------------------------------
    /// H17 - Stato automatismo
    /// H18-19 - Soglia bassa
    /// H20-21 - Soglia alta
    /// H22-23 - Timeout
    /// </summary>
    //S = 0x02
    //DT = 1
    //UT = 0
    //FN = 22
    internal class MapFnCarHeating : GenericsFunctionMap<FnCarHeating001>
    {
        public MapFnCarHeating(FnCarHeating001 function) : base(function)
        {
            MapTemplateWordLenght = 16;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, default, default, default, "8 = DISABLE; 9 = OVERRIDE ON; 10 = OVERRIDE OFF"));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateFeedback, 1, default, default, default, "0 = OFF; 1 = ON"));
            // Uses a named defaultValue so the optional arguments between the range and it stay at
            // their defaults; only this temperature item sets one.
            AddInputRegisterItem(GetItemIR(2, PredefinedFunction.AddStateTemperature, 2, -50, 150, defaultValue: int.MaxValue));
            AddInputRegisterItem(GetItemIR(4, PredefinedFunction.AddStateLongTime, 1, 0, 3600));
            AddInputRegisterItem(GetItemIR(5, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540));
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, default, default, default, "COMMANDS: 0 = OFF; 1 = ON STATUS: 0 = OFF; 1 = ON; 2 = TOGGLE; 1000 = Activate automatism disabled (with timeout); 1001 = Deactivate automatism disable"));
            // Holding offset 1 is left unused: the one-word status at 0 is followed by two-word
            // items at 2, 4 and 6, ending at word 7 of the 16.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.Temperature.TemperatureLow, 2, default, default, default, "0 = OFF; 1 = ON"));
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.Temperature.TemperatureHigh, 2, default, default, default, "0 = OFF; 1 = ON"));
            AddHoldingRegisterItem(GetItemHR(6, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540));
        }
    }
}
