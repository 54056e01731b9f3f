/*
 * Holds the Modbus settings for the device: one slave address, a TCP section and a serial (RTU)
 * section, each with its own word-swap flags for 16-, 32- and 64-bit values. Each JsonProperty
 * gives the stored key. The constructor sets every property, so keys missing from stored JSON keep
 * these defaults. The custom driver table is built here but is not stored with the rest.
 */
using FENTATIA.ObjectModel.Settings.Data.Objects.Modbus;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.Settings.Data
{
    public class DataModbus : BaseData
    {
        public DataModbus()
        {
            SlaveAddress = 1;

            EnableTcp = false;
            // 502 is the standard Modbus TCP port.
            TcpPort = 502;
            TcpConnections = 5;
            TcpSwap16 = false;
            TcpSwap32 = false;
            TcpSwap64 = false;

            RtuPort = 0;
            RtuSwap16 = false;
            RtuSwap32 = false;
            RtuSwap64 = false;
            RtuBaudRate = 0;
            RtuDataBits = 8;
            RtuParity = 0;
            RtuStopBit = 0;
            CustomDrivers = new CustomDriverObject();
        }

        [JsonProperty("sad")] public int SlaveAddress { get; set; }

        [JsonProperty("tcp")] public bool EnableTcp { get; set; }
        [JsonProperty("por")] public int TcpPort { get; set; }
        [JsonProperty("con")] public int TcpConnections { get; set; }
        /// <summary>
        /// The key digit follows the swap width: 0 for 16-bit, 1 for 32-bit, 2 for 64-bit; the RTU
        /// flags repeat this pattern with an "r" prefix.
        /// </summary>
        [JsonProperty("tw0")] public bool TcpSwap16 { get; set; }
        [JsonProperty("tw1")] public bool TcpSwap32 { get; set; }
        [JsonProperty("tw2")] public bool TcpSwap64 { get; set; }

        [JsonProperty("prtu")] public int RtuPort { get; set; }
        [JsonProperty("rw0")] public bool RtuSwap16 { get; set; }
        [JsonProperty("rw1")] public bool RtuSwap32 { get; set; }
        [JsonProperty("rw2")] public bool RtuSwap64 { get; set; }
        [JsonProperty("rba")] public int RtuBaudRate { get; set; }
        [JsonProperty("rdb")] public int RtuDataBits { get; set; }
        [JsonProperty("rpa")] public int RtuParity { get; set; }
        [JsonProperty("rst")] public int RtuStopBit { get; set; }


        /// <summary>
        /// Excluded from JSON, so writing these settings drops the driver table, and after reading
        /// it holds the fresh ten-slot table built by the constructor.
        /// </summary>
        [JsonIgnore] public CustomDriverObject CustomDrivers { get; set; }
    }
}
