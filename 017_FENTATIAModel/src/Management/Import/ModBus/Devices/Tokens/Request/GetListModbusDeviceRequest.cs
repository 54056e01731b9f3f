namespace FENTATIA.Model.Management.Import.ModBus.Devices.Tokens.Request
{
    /// <summary>
    /// Asks for the Modbus devices of the last import, mapped for the view.
    /// </summary>
    public class GetListModbusDeviceRequest : TokenRequest
    {
    }
}
