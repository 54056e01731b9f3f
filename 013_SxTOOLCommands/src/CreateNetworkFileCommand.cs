/*
 * Opens the NetworkParams dialog modally. The command is tied to the view model's
 * ExecuteControllerCommand flag rather than a flag of its own.
 */
using FENTATIA.UI.Windows.NetworkParams;

namespace SxTOOL.Commands
{
    internal class CreateNetworkFileCommand : MainViewCommand
    {
        public CreateNetworkFileCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteControllerCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteControllerCommand);


        public override void Execute(object parameter)
        {
            NetworkParams networkParams = new NetworkParams();
            // ShowDialog blocks until the dialog closes, and no result is read back here.
            networkParams.ShowDialog();
        }
    }
}
