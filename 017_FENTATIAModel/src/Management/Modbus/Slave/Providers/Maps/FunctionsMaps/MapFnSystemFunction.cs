using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnSystemFunction001.
    /// </summary>
    internal class MapFnSystemFunction : GenericsFunctionMap<FnSystemFunction001>
    {
        public MapFnSystemFunction(FnSystemFunction001 function) : base(function)
        {
            MapTemplateWordLenght = 1;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The status, as the plainest function maps hold it; the function has no other map to follow.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
        }
    }
}
