/*
 * Collapses only the signals panel through the view model; RestoreAllCommand makes it visible
 * again.
 */
using System.Windows;

namespace SxTOOL.Commands
{
    internal class HideSignalsCommand : MainViewCommand
    {
        public HideSignalsCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        public override void Execute(object parameter)
        {
            MainViewViewModel.SignalsPanelVisibility = Visibility.Collapsed;
        }
    }
}
