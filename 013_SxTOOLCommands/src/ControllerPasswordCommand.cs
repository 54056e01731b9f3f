/*
 * Opens a controller protection dialog, picked by the kind of connection. A secure connection gets
 * the protection-change dialog, and any other connection gets the controller password window.
 * Whether the command can run follows the view model's ExecuteControllerPasswordCommand flag.
 */
using FENTATIA.UI.Windows.ChangeProtectionController;
using FENTATIA.UI.Windows.ControllerPassword;

namespace SxTOOL.Commands
{
    internal class ControllerPasswordCommand : MainViewCommand
    {
        public ControllerPasswordCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteControllerPasswordCommand;
            }
        }
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteControllerPasswordCommand";
            }
        }
        public override void Execute(object parameter)
        {

            // The connection is checked on each execution, so the dialog matches the connection as
            // it is when the user clicks.
            if (CurrInstallation.CommunicationManager.IsSecureConnection)
            {
                ChangeProtectionController changeProtection = new ChangeProtectionController();
                changeProtection.DoShowDialog();
            }
            else
            {
                var window = new ControllerPasswordWindow();
                window.ShowDialog();
            }
        }
    }
}
