/*
 * Lets the user pick a file name and writes the user settings to it. The filter and default
 * extension come from ToolVersionHelper. It uses the same MainViewExecuteNotLiveDataEnabledCommand
 * base as the settings import.
 */
using Microsoft.Win32;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;

namespace SxTOOL.Commands
{
    internal class ExportSettingsCommand : MainViewExecuteNotLiveDataEnabledCommand
    {
        public ExportSettingsCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            var dialog = new SaveFileDialog
            {
                Filter = ToolVersionHelper.Instance.GetFileDialogImportExportSettingsFilter(),
                DefaultExt = ToolVersionHelper.Instance.GetFileExtensionImportExportSettingsFilter()
            };

            // Nothing is exported unless the dialog returns true.
            if (dialog.ShowDialog() == true)
            {
                ConfigurationModel.Instance.ExportUserSettingsSettings(dialog.FileName);
            }

        }
    }
}
