/*
 * Opens the import manager window from the DriverDctFromFileSystem namespace. Other import
 * commands use windows with the same class name from other namespaces, so the using directive
 * decides which window appears.
 */
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Windows.Import.DriverDctFromFileSystem;

namespace SxTOOL.Commands
{
    internal class ImportDriverDctFromFileSystemCommand : MainViewExecuteGenericCommand
    {
        public ImportDriverDctFromFileSystemCommand(MainViewViewModel mainViewViewModel)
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
