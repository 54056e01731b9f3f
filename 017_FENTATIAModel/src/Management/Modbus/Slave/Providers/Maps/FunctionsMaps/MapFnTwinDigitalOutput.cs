using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnTwinDigitalOutput001.
    /// </summary>
    internal class MapFnTwinDigitalOutput : GenericsFunctionMap<FnTwinDigitalOutput001>
    {
        public MapFnTwinDigitalOutput(FnTwinDigitalOutput001 function) : base(function)
        {
            MapTemplateWordLenght = 4;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The status as the twin output groups lay it out, then the function's states in order.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateDiagnosticFalgs, 1));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateErrorOutput, 1));
            AddInputRegisterItem(GetItemIR(2, PredefinedFunction.AddStateWarningLimitReached, 1));
            AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateWorkingTimeLimit, 1));
        }
    }
}
