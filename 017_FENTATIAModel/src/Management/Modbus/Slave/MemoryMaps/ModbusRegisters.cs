namespace FENTATIA.Model.Management.Modbus.Slave.MemoryMaps
{
    /// <summary>
    /// Specifies the modbus registers type
    /// </summary>
    public enum ModbusRegisters
    {
        /// <summary>
        /// Modbus input registers
        /// </summary>
        Input,
        /// <summary>
        /// Modbus holding registers
        /// </summary>
        Holding
    }
}
