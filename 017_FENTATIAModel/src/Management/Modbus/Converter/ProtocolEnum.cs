namespace FENTATIA.Model.Management.Modbus.Converter
{
    /// <summary>
    /// Specifies rules to be applied in the conversion of modbus
    /// </summary>
    public enum ProtocolEnum
    {
        /// <summary>
        /// Data stored in the file are based on the modbus TCP protocol.
        /// This enum type specifies rules that convert the data in TCP to Modbus RTU.
        /// </summary>
        SerialServer,

        /// <summary>
        /// Data stored in the file are based on the modbus RTU protocol.
        /// This enum type specifies rules that convert the data in RTU to Modbus Gateway.
        /// </summary>
        ModbusGateway
    }
}
