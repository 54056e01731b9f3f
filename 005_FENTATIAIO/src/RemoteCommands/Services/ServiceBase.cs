namespace FENTATIA.IO.RemoteCommands.Services
{
    using Dispatcher.Library;
    using RemoteCommands.BaseCommand;
    using FENTATIA.IO.DataFormatter;

    /// <summary>
    /// Service base command class
    /// </summary>
    public abstract class ServiceBase : BaseCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceBase"/> class.
        /// </summary>
        /// <param name="cmd">The command.</param>
        public ServiceBase(ConfiguratorCommands cmd) : base(cmd)
        {
        }
    }
}
