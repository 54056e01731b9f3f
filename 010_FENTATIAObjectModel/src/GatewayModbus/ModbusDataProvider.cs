namespace FENTATIA.ObjectModel.GatewayModbus
{
    /// <summary>
    /// Saved mapping choices of one Modbus provider (keyed by its id as text).
    /// </summary>
    public class ModbusDataProvider
    {
        public string Key { get; set; }
        public int MapMode { get; set; }
        public int RegAddressAuto { get; set; }
        public int RegAddressManual { get; set; }
        public int SlaveAdddress { get; set; }
    }
}
