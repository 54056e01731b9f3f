/*
 * Starts the history database reset task. It is enabled by the same connection, busy and task
 * checks as the event-database erase and database read commands.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Tasks;

namespace SxTOOL.Commands
{
    internal class EraseHistoryDatabaseCommand : MainViewCommand
    {
        public EraseHistoryDatabaseCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                // False whenever there is no connection, the controller reports busy or a task is
                // in progress; any one of these disables the command.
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
            TasksFactory.ResetHistoryDatabase().Start();
        }
    }
}
