namespace FENTATIA.IO.RemoteCommands.Services
{
    using Dispatcher.Library;
    using DataFormatter;
    using RemoteCommands.BaseCommand;
    using FENTATIA.Localization;

    /// <summary>
    /// Class Service_IsRunning.
    /// </summary>
    public class Service_IsRunning : ServiceBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Service_IsRunning"/> class.
        /// </summary>
        public Service_IsRunning() : base(ConfiguratorCommands.Service_IsRunning)
        {
        }
    }
}
