namespace FENTATIA.ObjectModel.GatewayModbus
{
    /// <summary>
    /// Saved user choices of one Modbus register (keyed by its system name).
    /// </summary>
    public class ModbusDataObject
    {
        public string Key { get; set; }
        public bool DataTypeManual { get; set; }
        public int DataTypeUser { get; set; }
        public double Invalid { get; set; }
        public int Published { get; set; }
        public int Address { get; set; }
        public string VarName1 { get; set; }
        public string VarName2 { get; set; }
        public string VarName3 { get; set; }
    }
}
