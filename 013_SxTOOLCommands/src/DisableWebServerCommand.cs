/*
 * Turns the web server off, gated by the view model's ExecuteIsWebServerEnabled flag;
 * EnableWebServerCommand reads ExecuteIsNotWebServerEnabled instead.
 */
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands;
using BaseCommand = FENTATIA.IO.RemoteCommands.BaseCommand;

namespace SxTOOL.Commands
{
    internal class DisableWebServerCommand : MainViewCommand
    {
        public DisableWebServerCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get { return this.MainViewViewModel.ExecuteIsWebServerEnabled; }
        }

        protected override string MainViewPropertyName
        {
            get { return nameof(this.MainViewViewModel.ExecuteIsWebServerEnabled); }
        }

        /// <summary>
        /// IsWebServerEnabled is cleared locally, then a remove-all command for the LiveWebServer
        /// category is sent through the installation's communication manager.
        /// </summary>
        public override void Execute(object parameter)
        {
            CommandBase.CurrInstallation.IsWebServerEnabled = false;
            CommandBase.CurrInstallation.CommunicationManager.SendCommand(
                CommunicationManagerFactory.GetCommand_LiveFunctionsRemoveAll(
                    BaseCommand.LiveServerCategories.LiveWebServer));
        }
    }
}
