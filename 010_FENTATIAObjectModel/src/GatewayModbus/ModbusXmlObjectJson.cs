namespace FENTATIA.ObjectModel.GatewayModbus
{
    /// <summary>
    /// One published register of the Modbus gateway as the controller reads it from
    /// installation_modbus.json.
    /// </summary>
    public class ModbusXmlObjectJson
    {
        public int SlaveAddress { get; set; }
        public int Function { get; set; }
        public int Address { get; set; }
        public int AddressManual { get; set; }
        public int DataType { get; set; }
        public double Mul { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
        public double Invalid { get; set; }
        public int OwnerId { get; set; }
        public string AssetName { get; set; }
    }
}
