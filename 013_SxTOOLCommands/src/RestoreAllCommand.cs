/*
 * Restores the docking layout from a stream saved on the view model, then makes every panel
 * visible again. The debug panel is the exception: it follows the installation's debug mode. Test
 * mode is also copied from the installation.
 */
using System.IO;
using System.Windows;
using DevExpress.Xpf.Docking;
using FENTATIA.Model.Installation;

namespace SxTOOL.Commands
{
    internal class RestoreAllCommand : MainViewExecuteGenericCommand
    {
        public RestoreAllCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            // The layout is restored only when the command parameter is a DockLayoutManager;
            // otherwise only the visibilities below change.
            if (parameter is DockLayoutManager)
            {
                DockLayoutManager dockLayout = parameter as DockLayoutManager;

                if (MainViewViewModel.LayoutManagerStream != null)
                {
                    dockLayout.RestoreLayoutFromStream(MainViewViewModel.LayoutManagerStream);
                    // Rewinds the stream after reading so that the next restore starts from the
                    // beginning again.
                    MainViewViewModel.LayoutManagerStream?.Seek(0, SeekOrigin.Begin);
                }
            }

            MainViewViewModel.ModulesPanelVisibility = Visibility.Visible;
            MainViewViewModel.FunctionPanelVisibility = Visibility.Visible;
            MainViewViewModel.LayoutPanelVisibility = Visibility.Visible;
            MainViewViewModel.LogsPanelVisibility = Visibility.Visible;
            MainViewViewModel.SignalsPanelVisibility = Visibility.Visible;
            MainViewViewModel.LocationsPanelVisibility = Visibility.Visible;
            MainViewViewModel.DebugPanelVisibility = Installation.GetInstance().IsDebugMode ? Visibility.Visible : Visibility.Collapsed;
            MainViewViewModel.IsTestMode = Installation.GetInstance().IsTestMode;
        }
    }
}
