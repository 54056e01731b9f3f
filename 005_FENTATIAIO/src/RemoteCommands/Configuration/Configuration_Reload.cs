/*
 * Command with only the standard header and no extra parameters.
 */
using System;

namespace FENTATIA.IO.RemoteCommands.Configuration
{
    [Serializable]
    public class Configuration_Reload : ConfigurationBase
    {
        public Configuration_Reload()
            : base(BaseCommand.ConfiguratorCommands.Configuration_Reload)
        {
        }
    }
}
