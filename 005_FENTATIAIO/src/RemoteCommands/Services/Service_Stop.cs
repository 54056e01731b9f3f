namespace FENTATIA.IO.RemoteCommands.Services
{
    using Dispatcher.Library;
    using DataFormatter;
    using RemoteCommands.BaseCommand;
    using FENTATIA.Localization;

    /// <summary>
    /// Class Service_Stop.
    /// </summary>
    public class Service_Stop : ServiceBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Service_Stop"/> class.
        /// </summary>
        public Service_Stop()
            : base(ConfiguratorCommands.Service_Stop)
        {
        }
    }
}
