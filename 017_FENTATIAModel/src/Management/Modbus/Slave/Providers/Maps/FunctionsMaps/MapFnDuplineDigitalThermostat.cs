using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnDigitalThermostat010.
    /// </summary>
    internal class MapFnDuplineDigitalThermostat : GenericsFunctionMap<FnDigitalThermostat010>
    {
        public MapFnDuplineDigitalThermostat(FnDigitalThermostat010 function)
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
