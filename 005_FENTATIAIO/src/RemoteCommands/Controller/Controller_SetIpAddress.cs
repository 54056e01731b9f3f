/*
 * Sends the IPv4 address string given at construction as the command's only parameter.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_SetIpAddress : ControllerBase
    {
        public string IpAddress { get; private set; }

        public Controller_SetIpAddress(string ipAddress)
            : base(ConfiguratorCommands.Controller_SetIpAddress)
        {
            this.IpAddress = ipAddress;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // The string is written exactly as passed.
            formatter.WriteObjectAs<string>(IpAddress);
        }
    }
}
