/*
 * Opens the LoRa module signal import window modally, gated by the view model's
 * ExecuteGenericCommand flag; the parameter is ignored.
 */
using SxTOOL.Commands;
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Windows.Import.LoRa;

namespace SxTOOL.Commands
{
    internal class ImportLoRaFileCommand : MainViewExecuteGenericCommand
    {
        public ImportLoRaFileCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            var importModuleLoRaSignalWindow = new ImportModuleLoRaSignalWindow();
            importModuleLoRaSignalWindow.ShowDialog();
        }
    }
}
