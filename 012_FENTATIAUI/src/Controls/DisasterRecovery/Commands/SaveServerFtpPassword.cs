/*
 * Sends the FTP server password typed in the server panel to the controller. It then marks the
 * panel as busy and starts the panel's timer.
 */
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.DisasterRecovery.PanelServer;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Localization;
using System.Windows;

namespace FENTATIA.UI.Controls.DisasterRecovery.Commands
{
    public class SaveServerFtpPassword : ICommand
    {
        UcPanelServerViewModel _vm;

        public SaveServerFtpPassword(UcPanelServerViewModel vm)
        {
            _vm = vm;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            if (_vm == null)
            {
                return;
            }

            string pass = string.Empty;
            // Null, empty and whitespace-only passwords are all sent as the empty string. Any
            // other value is sent unchanged, including leading or trailing spaces.
            if (!string.IsNullOrWhiteSpace(_vm.Password))
            {
                pass = _vm.Password;
            }

            IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryFtpServerPasswordSaveCommandMsg(pass);
            DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);

            // Set only after the message has been handed to the dispatcher client.
            _vm.IsCmdRunning = true;

            _vm.timer.Start();
        }
    }
}
