/*
 * Lays out the FnRollerblind010 map with two state readings as input registers 0 and 1, then the
 * status, four wind settings and three lux settings as holding registers 0..7, each one word wide.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnRollerblind010.
    /// </summary>
    internal class MapFnDuplineRollerblinds : GenericsFunctionMap<FnRollerblind010>
    {
        public MapFnDuplineRollerblinds(FnRollerblind010 function)
            : base(function)
        {
            // Eight matches the holding block at offsets 0..7; the input block fills only 0 and 1.
            MapTemplateWordLenght = 8;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the function's points in the order of its BACnet map: states read to input registers, status and settings to holding registers.
            AddInputRegisterItem(GetItemIR(0, PredefinedFunction.AddStateLuxmeter, 1));
            AddInputRegisterItem(GetItemIR(1, PredefinedFunction.AddStateWindmeter, 1));
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
            // The wind settings fill holding offsets 1..4, thresholds first and cloud times after,
            // up before down.
            AddHoldingRegisterItem(GetItemHR(1, PredefinedFunction.WindSpeed.WindSpeedUpThreshold, 1));
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.WindSpeed.WindSpeedDownThreshold, 1));
            AddHoldingRegisterItem(GetItemHR(3, PredefinedFunction.WindSpeed.WindSpeedUpCloudTime, 1));
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.WindSpeed.WindSpeedDownCloudTime, 1));
            // The lux settings follow at 5..7, so a new setting must take offset 8 and the word
            // length must grow with it.
            AddHoldingRegisterItem(GetItemHR(5, PredefinedFunction.LuxOptions.LuxLevelUp, 1));
            AddHoldingRegisterItem(GetItemHR(6, PredefinedFunction.LuxOptions.LuxLevelDown, 1));
            AddHoldingRegisterItem(GetItemHR(7, PredefinedFunction.LuxOptions.CloudFilter, 1));
        }
    }
}
