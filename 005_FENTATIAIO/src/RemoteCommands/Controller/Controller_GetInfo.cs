/*
 * Decodes the controller's identity and network setup from a reply. A fixed block comes first:
 * name, MAC, serial, software revisions, IPv4 settings, DHCP, NTP and DNS server lists, and the
 * DDNS account. Up to seven trailing fields follow, and each is read only while the formatter
 * still has input. The constructor gives every property a default, so fields missing from a
 * shorter reply keep those values. ControllerIpAddress and ControllerIpPort are never read from
 * the reply.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_GetInfo : ControllerBase
    {
        #region Flags
        [FlagsAttribute]
        public enum UserActions
        {
            NoAction = 0,
            RequiresModuleSearch = 1
        }

        #endregion

        #region Params
        public string ControllerName { get; private set; }
        public string ControllerSerialNumber { get; private set; }
        public string ControllerMacAddress { get; private set; }
        public string ControllerIpV4Address { get; private set; }
        public string ModemIpV4Address { get; private set; }
        public string ControllerSubnetMask { get; private set; }
        public string ControllerGateway { get; private set; }
        public string ControllerDHCPServer { get; private set; }
        public bool IsDHCPActive { get; private set; }
        public bool NtpActive { get; private set; }
        public List<string> ControllerNtpServers { get; private set; }
        public DnsStates DnsState { get; private set; }
        public List<string> ControllerDnsServers { get; private set; }
        public bool DdnsActive { get; private set; }
        public string DdnsProvider { get; private set; }
        public string DdnsUser { get; private set; }
        public string DdnsPassword { get; private set; }
        public string DdnsDomain { get; private set; }
        public string ApplicationVersion { get; private set; }
        public string FirmwareRevision { get; private set; }
        public string SystemImageRevision { get; private set; }
        /// <summary>
        /// Stored as a raw int; stays 0 when the reply stops before it.
        /// </summary>
        public int ProtectionFlag { get; private set; }
        public UserActions RequiredUserActions { get; private set; }
        /// <summary>
        /// If true, HostLink live data is enabled when client starts communication with controller
        /// </summary>
        public bool IsLiveDataEnabled { get; private set; }
        public string Guid { get; private set; }
        public string InfoXml { get; private set; }
        /// <summary>
        /// Becomes true only when the reply reaches the Guid field, whether or not InfoXml follows
        /// it.
        /// </summary>
        public bool IsInfoXml { get; private set; }
        public int DisasterRecoveryRunningOperation { get; private set; }
        #endregion

        /// <summary>
        /// These have public setters and DeserializeOptionalParams never touches them, so the
        /// caller must fill them.
        /// </summary>
        public string ControllerIpAddress { get; set; }
        public int? ControllerIpPort { get; set; }

        /// <summary>
        /// These defaults are what a reply that ends early leaves in place, for example DnsState
        /// DnsProvidedByDhcp and RequiredUserActions NoAction.
        /// </summary>
        public Controller_GetInfo() : base(ConfiguratorCommands.Controller_GetInfo)
        {
            ControllerName = string.Empty;
            ControllerName = string.Empty;
            ControllerMacAddress = string.Empty;
            ControllerSerialNumber = string.Empty;
            ControllerIpV4Address = string.Empty;
            ModemIpV4Address = string.Empty;
            ControllerSubnetMask = string.Empty;
            ControllerGateway = string.Empty;
            ControllerDHCPServer = string.Empty;
            IsDHCPActive = false;
            NtpActive = false;
            ControllerNtpServers = new List<string>();
            DnsState = DnsStates.DnsProvidedByDhcp;
            ControllerDnsServers = new List<string>();
            DdnsActive = false;
            DdnsProvider = string.Empty;
            DdnsUser = string.Empty;
            DdnsPassword = string.Empty;
            DdnsDomain = string.Empty;
            ApplicationVersion = string.Empty;
            FirmwareRevision = string.Empty;
            SystemImageRevision = string.Empty;
            ControllerIpPort = null;
            ControllerIpAddress = string.Empty;
            ProtectionFlag = 0;
            RequiredUserActions = UserActions.NoAction;
            IsLiveDataEnabled = false;
            Guid = string.Empty;
            InfoXml = string.Empty;
            IsInfoXml = false;
            DisasterRecoveryRunningOperation = 0;
        }

        protected override void DeserializeOptionalParams(IDataFormatter formatter)
        {
            // The name arrives Base64 encoded, the same form Controller_SetName produces, and is
            // decoded here.
            ControllerName = formatter.ReadObjectAs<string>().FromBase64String();
            ControllerMacAddress = formatter.ReadObjectAs<string>();
            ControllerSerialNumber = formatter.ReadObjectAs<string>();

            //load common data
            string appversion = formatter.ReadObjectAs<string>();
            string firmwarerevision = formatter.ReadObjectAs<string>();
            string imagerevision = formatter.ReadObjectAs<string>();
            string ipaddress = formatter.ReadObjectAs<string>();
            string subnet = formatter.ReadObjectAs<string>();
            string gateway = formatter.ReadObjectAs<string>();

            bool dhcpactive = formatter.ReadObjectAs<bool>();

            string dhcpserver = formatter.ReadObjectAs<string>();

            this.ApplicationVersion = appversion;
            this.FirmwareRevision = firmwarerevision;
            this.SystemImageRevision = imagerevision;
            this.ControllerIpV4Address = ipaddress;
            this.ControllerSubnetMask = subnet;
            this.ControllerGateway = gateway;
            this.IsDHCPActive = dhcpactive;
            this.ControllerDHCPServer = dhcpserver;

            NtpActive = formatter.ReadObjectAs<bool>();
            // ReadCollectionOf fills the list created in the constructor, so that list must not be
            // null.
            formatter.ReadCollectionOf(ControllerNtpServers);

            // The int is cast without a range check, so an unknown code is kept as an undefined
            // DnsStates value.
            DnsState = (DnsStates)formatter.ReadObjectAs<int>();
            formatter.ReadCollectionOf(ControllerDnsServers);

            DdnsActive = formatter.ReadObjectAs<bool>();
            DdnsProvider = formatter.ReadObjectAs<string>();
            DdnsUser = formatter.ReadObjectAs<string>();
            DdnsPassword = formatter.ReadObjectAs<string>();
            DdnsDomain = formatter.ReadObjectAs<string>();

            // Each optional field is checked in turn, so a reply can only drop a tail: if
            // ProtectionFlag is missing, nothing after it is read either.
            if (formatter.MoreInputDataAvailable())
            {
                ProtectionFlag = formatter.ReadObjectAs<int>();
            }
            if (formatter.MoreInputDataAvailable())
            {
                IsLiveDataEnabled = formatter.ReadObjectAs<bool>();
            }

            if (formatter.MoreInputDataAvailable())
            {
                // The value arrives as a uint; casting through int to UserActions keeps the bit
                // pattern, so 1 gives RequiresModuleSearch.
                RequiredUserActions = (UserActions)(int)formatter.ReadObjectAs<uint>();
            }

            if (formatter.MoreInputDataAvailable())
            {
                Guid = formatter.ReadObjectAs<string>();
                IsInfoXml = true;
            }
            if (formatter.MoreInputDataAvailable())
            {
                InfoXml = formatter.ReadObjectAs<string>();
            }
            if (formatter.MoreInputDataAvailable())
            {
                ModemIpV4Address = formatter.ReadObjectAs<string>();
            }

            if (formatter.MoreInputDataAvailable())
            {
                // Last optional field; its int code is stored unchanged.
                DisasterRecoveryRunningOperation = formatter.ReadObjectAs<int>();
            }
        }
    }
}
