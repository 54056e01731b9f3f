/*
 * Sends how the controller obtains DNS servers, as an int code, followed by an optional server
 * list.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_SetDnsSettings : ControllerBase
    {
        public DnsStates DnsState { get; private set; }
        public List<string> DnsServers { get; private set; }

        public Controller_SetDnsSettings()
            : base(ConfiguratorCommands.Controller_SetDnsSettings)
        {
            // The default constructor uses DnsProvidedByDhcp and leaves DnsServers null, so only
            // the code is written.
            DnsState = DnsStates.DnsProvidedByDhcp;
        }

        public Controller_SetDnsSettings(DnsStates dnsState, List<string> dnsServers)
            : base(ConfiguratorCommands.Controller_SetDnsSettings)
        {
            this.DnsState = dnsState;
            this.DnsServers = dnsServers;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // The enum goes out as its int value, the same int that Controller_GetInfo casts back
            // to DnsStates.
            formatter.WriteObjectAs((int)DnsState);
            if (DnsServers != null)
            {
                formatter.WriteCollectionOf(DnsServers);
            }
        }
    }
}
