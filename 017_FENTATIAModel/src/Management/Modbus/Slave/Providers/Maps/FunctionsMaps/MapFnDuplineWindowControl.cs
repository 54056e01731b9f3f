/*
 * Lays out the Modbus registers of a window control function: two input register items at offsets
 * 0 and 1, then eight holding register items at offsets 0 to 7, added after the base setup.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnWindowControl010.
    /// </summary>
    internal class MapFnDuplineWindowControl : GenericsFunctionMap<FnWindowControl010>
    {
        public MapFnDuplineWindowControl(FnWindowControl010 function)
            : base(function)
        {
            // Eight, the count of holding register offsets below; only two input register offsets
            // are used.
            MapTemplateWordLenght = 8;
        }

        public override void SetupMap()
        {
            // Base setup runs first, so the items below are added after whatever it maps.
            base.SetupMap();

            // The layout follows the function's points in the order of its BACnet map: states read to input registers, status and settings to holding registers.
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateTemperature, 1));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateWindmeter, 1));
            // Holding register 0 carries the signal status, 1 to 4 the wind speed thresholds and
            // times, and 5 to 7 the temperature options.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
            AddHoldingRegisterItem(GetItemHR(1, PredefinedFunction.WindSpeed.WindSpeedDownThreshold, 1));
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.WindSpeed.WindSpeedUpThreshold, 1));
            AddHoldingRegisterItem(GetItemHR(3, PredefinedFunction.WindSpeed.WindSpeedDownCloudTime, 1));
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.WindSpeed.WindSpeedUpCloudTime, 1));
            AddHoldingRegisterItem(GetItemHR(5, PredefinedFunction.TemperatureOptions.TemperatureClose, 1));
            AddHoldingRegisterItem(GetItemHR(6, PredefinedFunction.TemperatureOptions.TemperatureOpen, 1));
            AddHoldingRegisterItem(GetItemHR(7, PredefinedFunction.TemperatureOptions.CloudFilter, 1));
        }
    }
}
