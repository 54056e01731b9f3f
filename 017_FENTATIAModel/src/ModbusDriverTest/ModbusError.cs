using FENTATIA.Remote.ModbusClient.Common;

namespace FENTATIA.Model.ModbusDriverTest
{
    /// <summary>
    /// The code and text the Modbus client gave back for one request.
    /// </summary>
    public class ModbusError
    {
        public Enums.ExcCodes ExceptionCode { get; set; }
        public string ErrorMessage { get; set; } = string.Empty;
    }
}
