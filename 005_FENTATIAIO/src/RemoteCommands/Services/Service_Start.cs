namespace FENTATIA.IO.RemoteCommands.Services
{
    using Dispatcher.Library;
    using DataFormatter;
    using RemoteCommands.BaseCommand;
    using FENTATIA.Localization;

    /// <summary>
    /// Class Service_Start.
    /// </summary>
    public class Service_Start : ServiceBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Service_Start"/> class.
        /// </summary>
        public Service_Start()
            : base(ConfiguratorCommands.Service_Start)
        {
        }
    }
}
