/*
 * Opens the controller's reports list page over HTTPS, building the address from the view model's
 * ControllerIpAddress.
 */
using System.Diagnostics;

namespace SxTOOL.Commands
{
    internal class OpenWebUrlForReportsCommand : MainViewCommand
    {
        public OpenWebUrlForReportsCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteOpenWebUrlForReportsCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteOpenWebUrlForReportsCommand);


        public override void Execute(object parameter)
        {
            // UseShellExecute = true lets the shell open the URL with its registered handler
            // instead of treating it as an executable path.
            Process.Start(new ProcessStartInfo("https://" + MainViewViewModel.ControllerIpAddress + "/home/reports/list") { UseShellExecute = true });
        }
    }
}
