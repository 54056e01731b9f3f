namespace FENTATIA.Model.Management.Modbus.Converter
{
    /// <summary>
    /// A Modbus converter (a serial server or Modbus gateway reached over TCP/IP) that the Modbus
    /// RTU modules' connection options name by IdConverter.
    /// </summary>
    public class Converter
    {
        public int IdConverter { get; set; }

        public string Description { get; set; }

        public string IpAddress { get; set; }

        public bool IsEnable { get; set; }

        public string Notes { get; set; }

        public int Port { get; set; }

        public ProtocolEnum Protocol { get; set; }

        public int Timeout { get; set; }

        internal Converter Clone()
        {
            return (Converter)MemberwiseClone();
        }
    }
}
