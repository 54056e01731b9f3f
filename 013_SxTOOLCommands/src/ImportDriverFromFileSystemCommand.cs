/*
 * Opens the ImportManagerWindow of the DriverFromFileSystem namespace modally. The class name is
 * shared, so only the using directive decides which import window appears.
 */
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Windows.Import.DriverFromFileSystem;

namespace SxTOOL.Commands
{
    internal class ImportDriverFromFileSystemCommand : MainViewExecuteGenericCommand
    {
        public ImportDriverFromFileSystemCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            ImportManagerWindow window = new ImportManagerWindow();
            window.ShowDialog();
        }
    }
}
