/*
 * Opens the module signal import window modally, gated by the view model's ExecuteGenericCommand
 * flag; the parameter is ignored.
 */
using SxTOOL.Commands;
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Windows.Import.Network.ImportModuleSignal;

namespace SxTOOL.Commands
{
    internal class ImportExcelFileCommand : MainViewExecuteGenericCommand
    {
        public ImportExcelFileCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            var importModuleSignalWindow = new ImportModuleSignalWindow();
            importModuleSignalWindow.ShowDialog();
        }
    }
}
