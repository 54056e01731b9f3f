/*
 * Builds the Modbus slave holding-register map for an output bridge function: it sets a two-word
 * template, then adds signal status after the base setup.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps
{
    class MapFnModbusGateway : GenericsFunctionMap<FnModbusOutputBridge001>
    {
        public MapFnModbusGateway(FnModbusOutputBridge001 function) : base(function)
        {
            MapTemplateWordLenght = 2;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            AddHoldingRegisterItem(GetItemHR(0, PredefinedFunction.SignalStatus, 2));
        }
    }
}
