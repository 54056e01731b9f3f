/*
 * Sends the DHCP flag and, when one is given, a DHCP server string.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_SetDhcpSettings : ControllerBase
    {
        public bool DhcpActive { get; private set; }
        public string DhcpServer { get; private set; }

        /// <summary>
        /// The default constructor enables DHCP and leaves DhcpServer null, so only the flag is
        /// sent.
        /// </summary>
        public Controller_SetDhcpSettings()
            : base(ConfiguratorCommands.Controller_SetDhcpSettings)
        {
            DhcpActive = true;
        }

        public Controller_SetDhcpSettings(bool dhcpActive, string dhcpServer)
            : base(ConfiguratorCommands.Controller_SetDhcpSettings)
        {
            DhcpActive = dhcpActive;
            DhcpServer = dhcpServer;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            formatter.WriteObjectAs<bool>(DhcpActive);
            // The server string is optional in the payload; when it is null the message ends after
            // the bool.
            if (DhcpServer != null)
            {
                formatter.WriteObjectAs<string>(DhcpServer);
            }
        }
    }
}
