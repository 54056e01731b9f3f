namespace FENTATIA.Model.Management.Common.ModBus
{
    /// <summary>
    /// Modbus function codes a mapped register is read or written with; the values are the codes
    /// of the protocol, so a code read from a device map casts straight to this enum.
    /// </summary>
    public enum ModbusFunctionCode
    {
        ReadHoldingRegister = 3,

        ReadInputRegister = 4,

        WriteSingleRegister = 6,

        WriteMultipleRegister = 16
    }
}
