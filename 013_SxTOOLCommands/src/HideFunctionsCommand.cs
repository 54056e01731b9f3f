/*
 * Collapses only the function panel through the view model; RestoreAllCommand makes it visible
 * again.
 */
using System.Windows;

namespace SxTOOL.Commands
{
    internal class HideFunctionsCommand : MainViewCommand
    {
        public HideFunctionsCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        public override void Execute(object parameter)
        {
            MainViewViewModel.FunctionPanelVisibility = Visibility.Collapsed;
        }
    }
}
