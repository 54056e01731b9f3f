/*
 * Sends a single gateway string, given at construction, as the whole parameter block.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_SetGateway : ControllerBase
    {
        public string Gateway { get; private set; }

        public Controller_SetGateway(string gateway) : base(ConfiguratorCommands.Controller_SetGateway)
        {
            Gateway = gateway;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // The string is written exactly as passed.
            formatter.WriteObjectAs<string>(Gateway);
        }
    }
}
