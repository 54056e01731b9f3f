/*
 * Holds controller identity, network and service settings. It has no JsonProperty attributes, so
 * the JSON keys are the property names themselves.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveGetInfo : IBody   
    {
        public MsgBodyLiveGetInfo()
        {
            // Both lists start empty, so they are never null unless the incoming payload
            // explicitly sets them to null.
            this.ControllerNtpServers = new List<string>();
            this.ControllerDnsServers = new List<string>();
        }

        public string ControllerName { get; set; }

        public string ControllerMacAddress { get; set; }

        public string ControllerSerialNumber { get; set; }

        public string ApplicationVersion { get; set; }

        public string FirmwareRevision { get; set; }

        public string SystemImageRevision { get; set; }

        public string ModemIpV4Address { get; set; }

        public string ControllerIpAddress { get; set; }

        public string ControllerSubnetMask { get; set; }

        public string ControllerGateway { get; set; }

        public string ControllerDHCPServer { get; set; }

        public bool IsDHCPActive { get; set; }

        public bool NtpActive { get; set; }

        public List<string> ControllerNtpServers { get; set; }

        public int DnsState { get; set; }

        public List<string> ControllerDnsServers { get; set; }

        public bool DdnsActive { get; set; }

        public string DdnsProvider { get; set; }

        public string DdnsUser { get; set; }

        /// <summary>
        /// The password is kept as a plain string field like the rest of the settings.
        /// </summary>
        public string DdnsPassword { get; set; }

        public string DdnsDomain { get; set; }

        public bool IsLiveDataEnabled { get; set; }

        public int ProtectionFlag { get; set; }
    }
}
