/*
 * Opens the database manager window modally. As a MainViewExecuteFxCommand it shares its
 * availability rule with the function wizard commands, and Execute ignores its parameter.
 */
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Windows.DatabaseManager;

namespace SxTOOL.Commands
{
    internal class DatabaseManagementCommand : MainViewExecuteFxCommand
    {
        public DatabaseManagementCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            DatabaseManagerWindow window = new DatabaseManagerWindow();
            window.ShowDialog();
        }
    }
}
