/*
 * Collapses only the logs panel through the view model; RestoreAllCommand makes it visible again.
 */
using System.Windows;

namespace SxTOOL.Commands
{
    internal class HideLogsCommand : MainViewCommand
    {
        public HideLogsCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        public override void Execute(object parameter)
        {
            MainViewViewModel.LogsPanelVisibility = Visibility.Collapsed;
        }
    }
}
