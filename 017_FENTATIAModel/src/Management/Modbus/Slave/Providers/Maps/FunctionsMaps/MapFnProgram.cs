using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnProgram.
    /// </summary>
    internal class MapFnProgram : GenericsFunctionMap<FnProgram>
    {
        public MapFnProgram(FnProgram function)
            : base(function)
        {
            MapTemplateWordLenght = 1;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the function's points in the order of its BACnet map: states read to input registers, status and settings to holding registers; its status assets have no register form here.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 1));
        }
    }
}
