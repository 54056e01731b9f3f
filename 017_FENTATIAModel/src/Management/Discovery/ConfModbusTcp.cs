/*
 * Holds the Modbus TCP connection settings for a discovered device: its modality, its IP address
 * and a port that defaults to 502.
 */
using System.Net;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Management.Discovery
{
    public class ConfModbusTcp
    {
        public Modalities Modality { get; set; }
        public IPAddress Ip { get; set; }

        public ConfModbusTcp()
        {
            Port = 502;
        }

        public int Port { get; set; }

        public Device OwnerDevice { get; internal set; }
    }
}
