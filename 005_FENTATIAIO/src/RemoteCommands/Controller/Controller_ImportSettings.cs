/*
 * Command with no parameters of its own; it is built with the Controller_SetGateway command code.
 */
using System;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_ImportSettings : ControllerBase
    {
        public Controller_ImportSettings() : base(ConfiguratorCommands.Controller_SetGateway)
        {
        }
    }
}
