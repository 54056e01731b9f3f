namespace FENTATIA.Model.Management.Modbus.Slave.MemoryMaps
{
    /// <summary>
    /// Type of addressing to be used on modbus holding register for
    /// register addressing modules
    /// </summary>
    public enum ModuleRegisterAddressingMode
    {
        /// <summary>
        /// Occupy less space as possible into modbus holding registers, in this case
        /// all registers are compacted and made sequential to reduce size. 
        /// The addresses of the
        /// individual downlink/uplink spaces in order to do that are made with a mix of
        /// bit packing and mask over 16 bits
        /// </summary>
        Packed,

        /// <summary>
        /// The addresses of the reading downlinks are reported starting from 1 to
        /// max. number of downlinks. The uplink spaces start from exactly the same address
        /// reported for the uplink registers
        /// </summary>
        Sequential,

        /// <summary>
        /// The layout the map factory hands out when packed addressing is not chosen.
        /// </summary>
        Unpacked,

        // Names that other generations of the module maps test for; the factory hands out only
        // Packed and Unpacked.
        Default,

        Byte,

        LowByte,

        Linear,

        Full
    }
}
