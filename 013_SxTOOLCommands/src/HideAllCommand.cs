/*
 * Collapses the function, locations, modules, signals, logs and debug panels in one chained
 * assignment. LayoutPanelVisibility, which RestoreAllCommand also sets, is left unchanged.
 */
using System.Windows;

namespace SxTOOL.Commands
{
    internal class HideAllCommand : MainViewCommand
    {
        public HideAllCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        public override void Execute(object parameter)
        {
            MainViewViewModel.FunctionPanelVisibility =
                MainViewViewModel.LocationsPanelVisibility =
                MainViewViewModel.ModulesPanelVisibility =
                MainViewViewModel.SignalsPanelVisibility =
                MainViewViewModel.LogsPanelVisibility =
                MainViewViewModel.DebugPanelVisibility =
                Visibility.Collapsed;
        }
    }
}
