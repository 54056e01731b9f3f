using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    /// <summary>
    /// Register map for FnModbusTcpOutputBridge001.
    /// </summary>
    internal class MapFnModbusTcpGateway : GenericsFunctionMap<FnModbusTcpOutputBridge001>
    {
        public MapFnModbusTcpGateway(FnModbusTcpOutputBridge001 function) : base(function)
        {
            MapTemplateWordLenght = 2;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // As MapFnModbusGateway lays out the serial bridge: the two-word status.
            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 2));
        }
    }
}
