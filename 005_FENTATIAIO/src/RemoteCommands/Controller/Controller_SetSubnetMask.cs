/*
 * Sends a subnet mask string as the command's only parameter.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_SetSubnetMask : ControllerBase
    {
        public string SubnetMask { get; private set; }

        /// <summary>
        /// This constructor leaves SubnetMask null, and the private setter means this instance
        /// passes null to the formatter.
        /// </summary>
        public Controller_SetSubnetMask() : base(ConfiguratorCommands.Controller_SetSubnetMask)
        {
        }

        public Controller_SetSubnetMask(string subnetMask)
            : base(ConfiguratorCommands.Controller_SetSubnetMask)
        {
            SubnetMask = subnetMask;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // The mask is written exactly as passed.
            formatter.WriteObjectAs<string>(SubnetMask);
        }
    }
}
