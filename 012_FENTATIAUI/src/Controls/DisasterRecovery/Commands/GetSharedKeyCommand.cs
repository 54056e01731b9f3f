/*
 * Asks the controller, through the remote dispatcher, to generate a pre-shared key. It then marks
 * the server panel as busy and starts the panel's timer.
 */
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.DisasterRecovery.PanelServer;
using FENTATIA.Remote.TcpClients;

namespace FENTATIA.UI.Controls.DisasterRecovery.Commands
{
    internal class GetSharedKeyCommand : ICommand
    {
        private UcPanelServerViewModel _vm;

        public GetSharedKeyCommand(UcPanelServerViewModel ucPanelServerViewModel)
        {
            _vm = ucPanelServerViewModel;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// _vm must be non-null, because it is used without a check.
        /// </summary>
        public void Execute(object parameter)
        {
            IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryGeneratePreSharedKeyCommandMsg(false);
            DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);

            // The busy flag and the timer are set only after Send has returned.
            _vm.IsCmdRunning = true;

            _vm.timer.Start();
        }
    }
}
