/*
 * Dialog that sends a remove-all protection command carrying the typed password, followed by a
 * controller info request, and then reacts to the connection states reported back. The constructor
 * subscribes to CommunicationChanged and unsubscribes when the window closes. A disconnection
 * disables Confirm. A Controller_GetInfo with a zero ProtectionFlag closes the dialog; any other
 * flag updates the installation document's unlock state. Confirm is enabled only from the
 * password-changed handler, and only when a password is typed and the manager reports a
 * connection.
 */
using System;
using System.Threading;
using System.Windows;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.IO.RemoteCommands.Protection;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core;
using FENTATIA.UI.Extensions;
using LogManager = NLog.LogManager;

namespace FENTATIA.UI.Windows.ModelDialogs.ControllerPassword
{
    /// <summary>
    /// Interaction logic for PasswordFwUpdateDialogWindow.xaml
    /// </summary>
    public partial class PasswordFwUpdateDialogWindow
    {
        public PasswordFwUpdateDialogWindow()
        {
            InitializeComponent();

            SetupUi();

            LocalizeComponent();

            Communication.CommunicationChanged += Communication_CommunicationChanged;
            // Detaching on Closed stops the handler from running for a closed window and removes
            // the manager event's reference to it.
            Closed += (sender, args) => Communication.CommunicationChanged -= Communication_CommunicationChanged;
        }

        private void Communication_CommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            // Control changes are queued onto this window's dispatcher, so they run on the UI
            // thread whichever thread raised the event.
            Dispatcher.BeginInvoke(new Action(delegate
            {
                switch (e.State)
                {
                    case CommunicationManagerEventArgs.States.Disconnected:
                        btnConfirm.IsEnabled = false;
                        break;

                    case CommunicationManagerEventArgs.States.Connected:
                        if (e.Command is Controller_GetInfo)
                        {
                            Controller_GetInfo cmd = e.Command as Controller_GetInfo;
                            // A zero flag ends the dialog at once, and the return skips the unlock
                            // update for that notification.
                            if (cmd.ProtectionFlag == 0)
                            {
                                Close();
                                return;
                            }

                            // Unlocked is true only when bit 0x8000 is set. For example, flag
                            // 0x8001 gives true and flag 0x0001 gives false.
                            Installation.Document.CurrentControllerIsUnlocked = (cmd.ProtectionFlag & 0x8000) == 0x8000;
                        }
                        break;
                }
            }));
        }

        internal Installation Installation => Installation.GetInstance();


        internal InstallationCommunicationManager Communication => InstallationCommunicationManager.GetInstance();


        private void LocalizeComponent()
        {
            windowParameterAccess.Title = UILabels.RemoveControllerPassword.Localize();

            this.btnCancel.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;
            this.btnConfirm.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;
            this.lblControllerPassword.Content = UILabels.Password.Localize();
            this.lblWarningForUpdate.Text = UILabels.RemovePasswordBeforeUpdateFirmware.Localize();
        }


        /// <summary>
        ///     Setups the user interface.
        /// </summary>
        private void SetupUi()
        {
            this.btnCancel.IsEnabled = true;
            this.btnConfirm.IsEnabled = false;
        }

        private Installation Intallation => Installation.GetInstance();

        /// <summary>
        ///     Handles the Click event of the btnConfirm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            IBaseCommand cmd = CommunicationManagerFactory.GetCommand_ProtectionExecuteActionOnOldFwUpdate(txtControllerPassword.Password,
                                                                                                       ProtectionActions.RemoveAll);
            // The command goes through Installation.CommunicationManager. The 40 ms sleep then
            // blocks the UI thread before the info request is sent through Communication.
            Installation.CommunicationManager.SendCommand(cmd);
            Thread.Sleep(40);
            Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());
        }

        /// <summary>
        ///     Handles the Click event of the Button_Close control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void txtPassword_TextChanged(object sender, RoutedEventArgs e)
        {
            // Both conditions are checked only when the password changes, so a connection made
            // later does not re-enable Confirm until the user edits the password again.
            btnConfirm.IsEnabled = !string.IsNullOrEmpty(txtControllerPassword.Password) && Communication.IsConnected;
        }
    }
}
