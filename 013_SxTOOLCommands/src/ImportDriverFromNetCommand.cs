/*
 * Opens the import manager window defined in the DriverFromIpOrHostname namespace as a modal
 * dialog. That using directive, not the class name, picks the window.
 */
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Windows.Import.DriverFromIpOrHostname;

namespace SxTOOL.Commands
{
    internal class ImportDriverFromNetCommand : MainViewExecuteGenericCommand
    {
        public ImportDriverFromNetCommand(MainViewViewModel mainViewViewModel)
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
