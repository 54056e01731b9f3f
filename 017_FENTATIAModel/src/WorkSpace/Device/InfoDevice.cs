/*
 * Holds the settings for reaching one device: name, model, address or host name, port, protocol,
 * file location, network details and credentials. Every property is a plain get/set with no
 * checks; IpOrHostname is the only derived value.
 */
using System.Net;
using FENTATIA.Common;

namespace FENTATIA.Model.WorkSpace.Device
{
    public class InfoDevice
    {
        public string Name { get; set; }

        public ModelNames ModelName { get; set; }

        public IPAddress IpAddress { get; set; }

        public string HostName { get; set; }

        /// <summary>
        /// Returns the IpAddress text whenever it is set; HostName is used only when IpAddress is
        /// null.
        /// </summary>
        public string IpOrHostname => (IpAddress == null) ? HostName : IpAddress.ToString();

        public int Port { get; set; }

        public CommunicationProtocol Protocol { get; set; }

        public string FilePath { get; set; }

        public string FileName { get; set; }

        public bool IsLegacy { get; set; }

        public bool IsValid { get; set; }

        public string MacAddress { get; set; }

        public bool IsDhcp { get; set; }

        public string Firmware { get; set; }

        public bool IsConnectionAllowed { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

    }
}
