using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnLight014.
    /// </summary>
    internal class MapFnDuplineLightDimmable : GenericsFunctionMap<FnLight014>
    {
        public MapFnDuplineLightDimmable(FnLight014 function)
            : base(function)
        {
            MapTemplateWordLenght = 4;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the function's points in the order of its BACnet map: states read to input registers, status and settings to holding registers.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
            AddHoldingRegisterItem(GetItemHR(1, PredefinedFunction.EnergySave.RangeOne, 1));
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.Luxmeter.RangeOne, 1));
            AddHoldingRegisterItem(GetItemHR(3, PredefinedFunction.Luxmeter.RangeTwo, 1));
        }
    }
}
