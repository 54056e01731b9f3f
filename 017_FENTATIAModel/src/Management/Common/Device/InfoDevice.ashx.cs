/*
 * Holds one device's settings and status as a mutable record, with nothing validated on set. It
 * covers name, model, endpoint, port, protocol, file location, flags, MAC, firmware and login
 * data.
 */
using System;
using System.Net;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.WorkSpace.Device;

namespace FENTATIA.Model.Management.Common.Device
{
    public class InfoDevice
    {
        public string Name { get; set; }
        public ModelNames ModelName { get; set; }
        
        /// <summary>
        /// Get the IP to connect to the device.
        /// </summary>
        public IPAddress IpAddress { get; set; }
        /// <summary>
        /// Get the hostname to connect to the device.
        /// </summary>
        public string HostName { get; set; }
        /// <summary>
        /// Uses IpAddress text whenever it is set, even if HostName is also set. It falls back to
        /// HostName only when IpAddress is null, and yields null when both are null.
        /// </summary>
        public string IpOrHostname => IpAddress?.ToString() ?? HostName;
        public int Port { get; set; }
        public CommunicationProtocol Protocol { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public bool IsLegacy { get; set; }
        public bool IsValid { get; set; }
        public String MacAddress { get; set; }
        public bool IsDhcp { get; set; }
        public string Firmware { get; set; }

        /// <summary>
        /// These three values are independent setters; nothing here checks them against each other
        /// or against IsValid.
        /// </summary>
        public bool IsConnectionAllowed { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
