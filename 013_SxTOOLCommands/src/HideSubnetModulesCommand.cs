/*
 * Collapses the modules panel, the same property HideModulesCommand sets, so the two commands have
 * the same effect.
 */
using System.Windows;

namespace SxTOOL.Commands
{
    internal class HideSubnetModulesCommand : MainViewCommand
    {
        public HideSubnetModulesCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            MainViewViewModel.ModulesPanelVisibility = Visibility.Collapsed;
        }
    }
}
