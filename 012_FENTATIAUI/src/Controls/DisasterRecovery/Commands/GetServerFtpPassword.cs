/*
 * Asks the controller, through the remote dispatcher, for the FTP server password. The command is
 * always enabled, and the request carries no parameters.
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
    public class GetServerFtpPassword : ICommand
    {
        UcPanelServerViewModel _vm;

        public GetServerFtpPassword(UcPanelServerViewModel vm)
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
            // The view model is only checked for null here and is not otherwise read.
            if (_vm == null)
            {
                return;
            }

            IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryFtpServerPasswordGetCommandMsg();
            DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);
        }
    }
}
