namespace FENTATIA.Model.ModbusDriverTest.Common.Enums
{
    /// <summary>
    /// The connection a driver test goes through: a serial port on the PC, a Modbus TCP device, or
    /// a gateway that forwards TCP requests to its serial line.
    /// </summary>
    public enum TestTypeEnum
    {
        RTU_COM,
        TCP_IP,
        UWP_GATEWAY,
        CG_SECURE_BRIDGE
    }

    /// <summary>
    /// How a secure bridge is reached: over Wi-Fi as a plain Modbus TCP device, or through a RUT
    /// router that needs the serial settings first, as the gateway does.
    /// </summary>
    public enum TestSecureBridgeEnum
    {
        WIFI,
        RUT
    }

    /// <summary>
    /// Icon of a test row: Ok when a response came back, Error when it was empty.
    /// </summary>
    public enum RequestStatusIconEnum
    {
        Ok,
        Error
    }
}
