/*
 * Lets the user choose a settings file, filtered the same way as the export command, and opens the
 * user settings window on it modally. Reading and applying the file is left to that window.
 */
using Microsoft.Win32;
using System.Windows;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Windows.UserSettings;

namespace SxTOOL.Commands
{
    internal class ImportSettingsCommand : MainViewExecuteNotLiveDataEnabledCommand
    {
        public ImportSettingsCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }
        public override void Execute(object parameter)
        {
            var dialog = new OpenFileDialog
            {
                Filter = ToolVersionHelper.Instance.GetFileDialogImportExportSettingsFilter(),
                DefaultExt = ToolVersionHelper.Instance.GetFileExtensionImportExportSettingsFilter()
            };

            // A cancelled or closed dialog leaves everything unchanged.
            if (dialog.ShowDialog() == true)
            {
                var window = new UserSettingsWindow(dialog.FileName);
                window.ShowDialog();

            }
        }
    }
}
