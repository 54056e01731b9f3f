/*
 * Command that carries only the standard header, with no parameters of its own.
 */
using System;

namespace FENTATIA.IO.RemoteCommands.Configuration
{
    [Serializable]
    public class Configuration_OrphanizeModules : ConfigurationBase
    {
        public Configuration_OrphanizeModules()
            : base(BaseCommand.ConfiguratorCommands.Configuration_OrphanizeModules)
        {
        }
    }
}
