/*
 * Makes the functions panel visible again by setting FunctionPanelVisibility. It never hides the
 * panel, and the parameter is ignored.
 */
using System.Windows;
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class ShowFunctionsCommand : MainViewCommand
    {
        public ShowFunctionsCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            this.MainViewViewModel.FunctionPanelVisibility = Visibility.Visible;
        }
    }
}
