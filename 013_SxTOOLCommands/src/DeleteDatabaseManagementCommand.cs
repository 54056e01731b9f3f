/*
 * Opens the database delete dialog modally, enabled by the main view model's
 * ExecuteDeleteDatabaseManagementCommand flag.
 */
using System.Windows;
using FENTATIA.UI.Windows.ModelDialogs.DatabaseDelete;

namespace SxTOOL.Commands
{
    internal class DeleteDatabaseManagementCommand : MainViewCommand
    {
        public DeleteDatabaseManagementCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }
        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteDeleteDatabaseManagementCommand;
            }
        }
        /// <summary>
        /// This must spell the flag read by MainViewProperty exactly, because it is a plain string
        /// and the compiler does not catch a typo.
        /// </summary>
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteDeleteDatabaseManagementCommand";
            }
        }

        public override void Execute(object parameter)
        {
            DatabaseDeleteDialog dtgdbdialog = new DatabaseDeleteDialog();
            dtgdbdialog.ShowDialog();
        }
    }
}
