/*
 * Starts the event database reset task, with no confirmation asked in this method.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Tasks;

namespace SxTOOL.Commands
{
    internal class EraseEventDatabaseCommand : MainViewCommand
    {
        public EraseEventDatabaseCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                // All three conditions must hold: connected, controller not busy and no task
                // running. So a reset cannot start while another job is in progress.
                return CurrInstallation.CommunicationManager.IsConnected && !CurrInstallation.IsControllerBusy && !CurrInstallation.IsTaskInProgress;
            }
        }

        /// <summary>
        /// Raised with the connection state, so the command is enabled once connected.
        /// </summary>
        protected override string MainViewPropertyName
        {
            get { return "ExecuteControllerCommand"; }
        }

        public override void Execute(object parameter)
        {
            // Each call builds a fresh task from the factory.
            TasksFactory.ResetEventDatabase().Start();
        }
    }
}
