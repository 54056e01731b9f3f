using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnAnalogueOutput001.
    /// </summary>
    internal class MapFnAnalogOutput : GenericsFunctionMap<FnAnalogueOutput001>
    {
        public MapFnAnalogOutput(FnAnalogueOutput001 function)
            : base(function)
        {
            MapTemplateWordLenght = 1;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the function's points in the order of its BACnet map: states read to input registers, status and settings to holding registers.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
        }
    }
}
