/*
 * Asks the user to confirm a controller reboot. On yes, it sends a hardware-reset command through
 * the installation communication manager. Availability follows the ExecuteControllerCommand flag
 * that the main view model shares with other controller commands.
 */
using FENTATIA.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using Keys = FENTATIA.Localization.Keys;

namespace SxTOOL.Commands
{
    internal class ControllerRebootCommand : MainViewCommand
    {
        /// <summary>
        /// Taken from GetInstance on every access rather than stored, so the command uses whatever
        /// instance the manager returns at execution time.
        /// </summary>
        private static InstallationCommunicationManager CommunicationManager
        {
            get { return InstallationCommunicationManager.GetInstance(); }
        }

        public ControllerRebootCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteControllerCommand;
            }
        }
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteControllerCommand";
            }
        }
        public override void Execute(object parameter)
        {
            // Only an explicit true goes on; a no, a closed dialog or a null result sends nothing.
            if (ConfigurationModel.Dialog.ShowDialogWarning(Keys.Controller.UserMessages.Questions.Reboot, DialogChoices.YesNo) == true)
            {
                CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ControllerHardwareReset(true));
            }
        }
    }
}
