using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnTwinAnalogueOutput001.
    /// </summary>
    internal class MapFnTwinAnalogueOutput : GenericsFunctionMap<FnTwinAnalogueOutput001>
    {
        public MapFnTwinAnalogueOutput(FnTwinAnalogueOutput001 function) : base(function)
        {
            MapTemplateWordLenght = 5;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The status as the twin output groups lay it out, then the function's states in order.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateErrorState, 1));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateWorkHourCounter, 2));
            AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateWarningLimit, 1));
        }
    }
}
