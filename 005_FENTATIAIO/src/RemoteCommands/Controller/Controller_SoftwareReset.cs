/*
 * Software reset command with no payload; the command code alone identifies it.
 */
using System;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_SoftwareReset : ControllerBase
    {
        public Controller_SoftwareReset() : base(ConfiguratorCommands.Controller_SoftwareReset)
        {
        }
    }
}
