/*
 * Sets the same ModulesPanelVisibility property as the show-modules command, so both commands show
 * the one modules panel.
 */
using System.Windows;
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class ShowSubnetModulesCommand : MainViewCommand
    {
        public ShowSubnetModulesCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            this.MainViewViewModel.ModulesPanelVisibility = Visibility.Visible;
        }
    }
}
