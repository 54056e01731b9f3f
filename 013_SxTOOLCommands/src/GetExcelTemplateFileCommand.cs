/*
 * Asks for a save location for an .xlsm file, then has the import signal manager write the Excel
 * template there, gated by ExecuteGenericCommand.
 */
using System;
using System.IO;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Import.Network;

namespace SxTOOL.Commands
{
    internal class GetExcelTemplateFileCommand : MainViewExecuteGenericCommand
    {
        public GetExcelTemplateFileCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            var fileInfo = CommandBase.ConfigurationModel.Dialog.GetSaveFileDialog(".xlsm", "*.xlsm|*.xlsm", "Template Excel");
            // A null result or an empty directory ends the command here, which covers a cancelled
            // dialog.
            if (String.IsNullOrEmpty(fileInfo?.DirectoryName))
            {
                return;
            }

            ImportModuleSignalManager.Instance.ProcessGetTemplateExcel(Path.Combine(fileInfo.DirectoryName, fileInfo.Name));
        }
    }
}
