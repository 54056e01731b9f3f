/*
 * Turns off live signals, gated by the view model's ExecuteDisableLiveSignalsCommand flag.
 */
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands;
using BaseCommand = FENTATIA.IO.RemoteCommands.BaseCommand;

namespace SxTOOL.Commands
{
    internal class DisableLiveSignalsCommand : MainViewCommand
    {
        public DisableLiveSignalsCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get { return this.MainViewViewModel.ExecuteDisableLiveSignalsCommand; }
        }

        protected override string MainViewPropertyName
        {
            get { return nameof(this.MainViewViewModel.ExecuteDisableLiveSignalsCommand); }
        }

        /// <summary>
        /// The installation's IsLiveDataEnabled flag is cleared first, then the current
        /// communication manager is sent a remove-all command for the LiveSignalsServer category
        /// only, so other live categories are not addressed.
        /// </summary>
        public override void Execute(object parameter)
        {
            CommandBase.CurrInstallation.IsLiveDataEnabled = false;
            CommandBase.CurrInstallation.CommunicationManager.SendCommand(
                CommunicationManagerFactory.GetCommand_LiveFunctionsRemoveAll(
                    BaseCommand.LiveServerCategories.LiveSignalsServer));
        }
    }
}
