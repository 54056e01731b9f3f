using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnMzc001.
    /// </summary>
    internal class MapFnMzc : GenericsFunctionMap<FnMzc001>
    {
        public MapFnMzc(FnMzc001 function)
            : base(function)
        {
            MapTemplateWordLenght = 9;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the function's points in the order of its BACnet map: states read to input registers, status and settings to holding registers.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
            AddHoldingRegisterItem(GetItemHR(1, PredefinedFunction.CarsInTransit, 1));
            AddHoldingRegisterItem(GetItemHR(2, PredefinedFunction.OverParkingCount, 1));
            AddHoldingRegisterItem(GetItemHR(3, PredefinedFunction.Options.TotalZoneBays, 1));
            AddHoldingRegisterItem(GetItemHR(4, PredefinedFunction.Options.MaxCarsInTransit, 1));
            AddHoldingRegisterItem(GetItemHR(5, PredefinedFunction.Options.MaxOverTotalAvailable, 1));
            AddHoldingRegisterItem(GetItemHR(6, PredefinedFunction.Options.OverWriteAvailableBays, 1));
            AddHoldingRegisterItem(GetItemHR(7, PredefinedFunction.Options.OverWriteCarInTransit, 1));
            AddHoldingRegisterItem(GetItemHR(8, PredefinedFunction.Options.OverWriteOverTotalAvailable, 1));
        }
    }
}
