namespace FENTATIA.Model.Management.Modbus.Slave.MemoryMaps
{
    /// <summary>
    /// POJO to extract infos of a ModbusRegister
    /// </summary>
    public class ModbusRegisterInfo
    {
        public int UId { get; set; }
        public string Name { get; set; }
        public bool IsAvailable { get; set; }
        public string MeasureUnit { get; set; }
        /// <summary>
        /// The multiplier is kept as text here, while SubContentData holds it as a double.
        /// </summary>
        public string Multiplier { get; set; }
        public int AssignedRegisterAddress { get; set; }
    }
}
