/*
 * Sets SignalsPanelVisibility to Visible so the signals panel shows; the command parameter is not
 * used.
 */
using System.Windows;
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class ShowSignalsCommand : MainViewCommand
    {
        public ShowSignalsCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            this.MainViewViewModel.SignalsPanelVisibility = Visibility.Visible;
        }
    }
}
