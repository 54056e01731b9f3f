/*
 * Opens a window that shows the databases. It is enabled only while connected, with the controller
 * idle and no task running.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Windows.Databases;

namespace SxTOOL.Commands
{
    internal class ReadDatabaseCommand : MainViewCommand
    {
        public ReadDatabaseCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                // This is the same three-part check the erase commands use; keep them in step if
                // the rule for controller jobs changes.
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
            new DatabaseShowWindow().ShowDialog();
        }
    }
}
