using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnAstronomicalClock.
    /// </summary>
    internal class MapFnAstronomicalClock : GenericsFunctionMap<FnAstronomicalClock>
    {
        public MapFnAstronomicalClock(FnAstronomicalClock function) : base(function)
        {
            MapTemplateWordLenght = 1;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The status, as the other v2 function maps hold it; the status assets have no register form here.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
        }
    }
}
