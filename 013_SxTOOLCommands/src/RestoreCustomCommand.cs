/*
 * Restores a docking layout the user saved with the save-custom command, read from a file in the
 * project's default directory. It acts only when the command parameter is the DockLayoutManager. A
 * missing file gives a warning and leaves the layout unchanged. Each restore attempt also sets
 * layout panel visibility from debug mode and copies the test-mode flag to the view model.
 */
using System.IO;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using Keys = FENTATIA.Localization.Keys;

namespace SxTOOL.Commands
{
    internal class RestoreCustomCommand : MainViewExecuteGenericCommand
    {
        public RestoreCustomCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            // Any other parameter type, null included, makes Execute do nothing.
            if (parameter is DevExpress.Xpf.Docking.DockLayoutManager)
            {
                DevExpress.Xpf.Docking.DockLayoutManager manager =
                    parameter as DevExpress.Xpf.Docking.DockLayoutManager;

                // Looks for the file Save custom writes (GetCustomLayoutName) in the project
                // directory; if it is absent the user gets a warning and the layout stays as it is.
                string layoutFile = Path.Combine(CurrInstallation.Document.UserProjectDefaultDirectory, ToolVersionHelper.Instance.GetCustomLayoutName());
                if (File.Exists(layoutFile))
                {
                    FileStream layoutStream = new FileStream(layoutFile, FileMode.Open, FileAccess.Read);
                    manager.RestoreLayoutFromStream(layoutStream);
                    layoutStream.Seek(0, System.IO.SeekOrigin.Begin);
                    layoutStream.Close();
                }
                else
                {
                    ConfigurationModel.Dialog.ShowDialogWarning(
                        Keys.Application.UserMessages.ActionResults.WindowsLayout.Restore.CustomLayoutFileNotFound,
                        DialogChoices.OK);
                }
                // This runs whether or not the file was found, so panel visibility and test mode
                // are reapplied after every restore attempt.
                if (CurrInstallation.IsDebugMode)
                {
                    this.MainViewViewModel.LayoutPanelVisibility = Visibility.Visible;
                }
                else
                {
                    this.MainViewViewModel.LayoutPanelVisibility = Visibility.Collapsed;
                }

                this.MainViewViewModel.IsTestMode = CurrInstallation.IsTestMode;

            }

        }
    }
}
