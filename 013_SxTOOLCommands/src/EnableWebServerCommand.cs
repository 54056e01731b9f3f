/*
 * Turns the web server on, gated by the view model's ExecuteIsNotWebServerEnabled flag, the
 * counterpart of the one read by DisableWebServerCommand.
 */
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands;
using BaseCommand = FENTATIA.IO.RemoteCommands.BaseCommand;

namespace SxTOOL.Commands
{
    internal class EnableWebServerCommand : MainViewCommand
    {
        public EnableWebServerCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get { return this.MainViewViewModel.ExecuteIsNotWebServerEnabled; }
        }

        protected override string MainViewPropertyName
        {
            get { return nameof(this.MainViewViewModel.ExecuteIsNotWebServerEnabled); }
        }

        /// <summary>
        /// IsWebServerEnabled is set first, then an add-all command for the LiveWebServer category
        /// with LiveTypeAll is sent through the installation's communication manager.
        /// </summary>
        public override void Execute(object parameter)
        {
            CommandBase.CurrInstallation.IsWebServerEnabled = true;
            CommandBase.CurrInstallation.CommunicationManager.SendCommand(
                CommunicationManagerFactory.GetCommand_LiveFunctionsAddAll(
                    BaseCommand.LiveServerCategories.LiveWebServer,
                    BaseCommand.LiveSignalsCategory.LiveTypeAll));
        }
    }
}
