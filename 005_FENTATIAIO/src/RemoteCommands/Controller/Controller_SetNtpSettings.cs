/*
 * Sends the NTP enable flag followed by an optional list of NTP server names.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_SetNtpSettings : ControllerBase
    {
        public bool NtpActive { get; private set; }
        public List<string> NtpServers { get; private set; }

        public Controller_SetNtpSettings()
            : base(ConfiguratorCommands.Controller_SetNtpSettings)
        {
            // The default constructor turns NTP off and leaves NtpServers null, so only the flag
            // is written.
            NtpActive = false;
        }

        public Controller_SetNtpSettings(bool ntpActive, List<string> ntpServers) :
            base(ConfiguratorCommands.Controller_SetNtpSettings)
        {
            this.NtpActive = ntpActive;
            this.NtpServers = ntpServers;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            formatter.WriteObjectAs<bool>(NtpActive);
            // The list is optional; when it is null the payload ends after the bool, as with the
            // DHCP and DNS commands.
            if (NtpServers != null)
            {
                formatter.WriteCollectionOf(NtpServers);
            }
        }
    }
}
