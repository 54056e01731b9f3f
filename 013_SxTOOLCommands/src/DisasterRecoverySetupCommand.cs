/*
 * Opens the disaster recovery window modally; although it opens a window, it is gated by the
 * ExecuteFx flag like the wizard commands.
 */
using System.Windows;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Windows.DisasterRecovery;

namespace SxTOOL.Commands
{
    internal class DisasterRecoverySetupCommand : MainViewExecuteFxCommand
    {
        public DisasterRecoverySetupCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            DisasterRecoveryWindow disasterRecoveryWindow = new DisasterRecoveryWindow();
            disasterRecoveryWindow.ShowDialog();
        }
    }
}
