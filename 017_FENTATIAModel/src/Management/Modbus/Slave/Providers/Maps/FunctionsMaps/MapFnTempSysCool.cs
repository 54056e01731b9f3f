/*
 * Registers the Modbus slave items of an FnTemperatureSystemCool001 function in an 8-word
 * template: a one-word diagnostic item and a two-word timer at input offsets 0 and 1, then a
 * one-word status and a two-word timer at holding offsets 0 and 2.
 */
using FENTATIA.Model.PredefinedFunctions;
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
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
    //FN = 19
    internal class MapFnTempSysCool : GenericsFunctionMap<FnTemperatureSystemCool001>
    {
        public MapFnTempSysCool(FnTemperatureSystemCool001 function) : base(function)
        {
            MapTemplateWordLenght = 8;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1, default, default, default, "8 = DISABLE; 9 = OVERRIDE ON; 10 = OVERRIDE OFF"));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateAutogalroTianableTimer, 2, 0, 3540));
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1, default, default, default, "STATUS:0 = DEACTIVATED; 1 = ACTIVATEDCOMMANDS:0 = Deactive1 = Active; 2 = Toggle; 1000 = Activate automatism disable (with timeout); 1001 = Deactivate automatism disabled"));
            // The 0 to 3540 range matches the input timer at offset 1; holding offset 1 stays
            // unused between the status and this item.
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.StopAutomation.RangeOne, 2, 0, 3540));
        }
    }
}
