/*
 * Collapses only the modules panel through the view model; RestoreAllCommand makes it visible
 * again.
 */
using System.Windows;

namespace SxTOOL.Commands
{
    internal class HideModulesCommand : MainViewCommand
    {
        public HideModulesCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        public override void Execute(object parameter)
        {
            MainViewViewModel.ModulesPanelVisibility = Visibility.Collapsed;
        }
    }
}
