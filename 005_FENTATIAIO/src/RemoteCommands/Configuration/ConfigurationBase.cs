/*
 * Abstract base for configuration commands; it adds nothing beyond passing the command code to
 * BaseCommand.
 */
using System;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Configuration
{
    [Serializable]
    public abstract class ConfigurationBase : BaseCommand.BaseCommand
    {
        public ConfigurationBase(ConfiguratorCommands cmd) : base(cmd)
        {
        }
    }
}
