using FENTATIA.Model.Interfaces;
namespace FENTATIA.Model.Management.Modbus.Slave.MemoryMaps
{
    /// <summary>
    /// Modbus Slave Data - Modbus Registers
    ///
    /// Every register is 16bit wide
    /// The same register address is shared by all the maps
    /// </summary>
    public class ModbusRegister : IResettable
    {
        /// <summary>
        /// Binds an address to its content, the map that owns it, and the register type.
        /// </summary>
        public ModbusRegister(int assignedAddres, IContent template, ModbusMap owner, ModbusRegisters regType)
        {
            Address = assignedAddres;
            MappedContent = template;
            OwnerMap = owner;
            Register = regType;
        }

        public int Address { get; set; }

        public IContent MappedContent { get; private set; }

        public ModbusMap OwnerMap { get; internal set; }

        public ModbusRegisters Register { get; internal set; }

        /// <summary>
        /// Formats the address as "H" plus four hex digits, e.g. 26 gives "H001A". Addresses above
        /// 0xFFFF give more than four digits.
        /// </summary>
        public string GetRegistryWordAddressAsHex() => $"H{Address.ToString("X").PadLeft(4, '0')}";

        /// <summary>
        /// After a reset the address is -1 and content and owner are null. The register type keeps
        /// its value.
        /// </summary>
        public void Reset()
        {
            Address = -1;
            MappedContent = null;
            OwnerMap = null;
        }
    }
}
