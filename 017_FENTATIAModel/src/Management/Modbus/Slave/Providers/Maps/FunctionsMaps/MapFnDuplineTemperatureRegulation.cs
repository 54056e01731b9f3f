/*
 * Lays out the Modbus registers of a temperature regulation function: five input register items at
 * offsets 0 to 4 and five holding register items at offsets 0 to 4, added after the base setup.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnTemperatureRegulation010.
    /// </summary>
    internal class MapFnDuplineTemperatureRegulation : GenericsFunctionMap<FnTemperatureRegulation010>
    {
        public MapFnDuplineTemperatureRegulation(FnTemperatureRegulation010 function)
            : base(function)
        {
            // Set in the constructor, before SetupMap runs; five, the same count as the offsets 0
            // to 4 used for each register kind below.
            MapTemplateWordLenght = 5;
        }

        public override void SetupMap()
        {
            // Base setup runs first, so the items below are added after whatever it maps.
            base.SetupMap();

            // The layout follows the function's points in the order of its BACnet map: states read to input registers, status and settings to holding registers.
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateRoomTemperature, 1));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateFloorTemperature, 1));
            AddInputRegisterItem(GetItemIR(2, PredefinedFunction.AddStateActiveTemperatureSet, 1));
            AddInputRegisterItem(GetItemIR(3, PredefinedFunction.AddStateHeatingStatus, 1));
            AddInputRegisterItem(GetItemIR(4, PredefinedFunction.AddStateCoolingStatus, 1));
            // Holding register 0 carries the signal status; the setpoints follow at 1 to 4,
            // cooling before heating.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
            AddHoldingRegisterItem(GetItemHR(1, PredefinedFunction.CoolingOptions.TemperatureSetpoint, 1));
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.CoolingOptions.EnergySaveTemperatureSetpoint, 1));
            AddHoldingRegisterItem(GetItemHR(3, PredefinedFunction.HeatingOptions.TemperatureSetpoint, 1));
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.HeatingOptions.EnergySaveTemperatureSetpoint, 1));
        }
    }
}
