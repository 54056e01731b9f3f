/*
 * Collapses only the locations panel through the view model; RestoreAllCommand makes it visible
 * again.
 */
using System.Windows;

namespace SxTOOL.Commands
{
    internal class HideLocationsCommand : MainViewCommand
    {
        public HideLocationsCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        public override void Execute(object parameter)
        {
            MainViewViewModel.LocationsPanelVisibility = Visibility.Collapsed;
        }
    }
}
