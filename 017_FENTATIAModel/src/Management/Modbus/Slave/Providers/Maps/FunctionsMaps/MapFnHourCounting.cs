/*
 * Lays out an FnHourCounting001 function in an 8-word Modbus map. Single-word input items hold
 * diagnostic flags and the warning limit. Two-word holding items hold the signal status and the
 * work hour limit.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    class MapFnHourCounting : GenericsFunctionMap<FnHourCounting001>
    {
        public MapFnHourCounting(FnHourCounting001 function) : base(function)
        {
           MapTemplateWordLenght = 8;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            this.AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1));
            this.AddInputRegisterItem(GetItemIR(1, PredefinedFunction.WarningLimit, 1));
            this.AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 2));
            // This item starts at offset 2 because the two-word status before it covers offsets 0
            // and 1.
            this.AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.Property.WorkHourLimit, 2));
         }
    }
}
