namespace FENTATIA.Model.GatewayModbus.Serialization
{
    /// <summary>
    /// One register of the Modbus gateway map as written to the map's Json export (ModbusJson.Items).
    /// </summary>
    public class ModbusXmlObjectJson
    {
        public int SlaveAddress { get; set; }

        /// <summary>
        /// Modbus read function: 4 (input registers) or 3 (holding registers).
        /// </summary>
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
