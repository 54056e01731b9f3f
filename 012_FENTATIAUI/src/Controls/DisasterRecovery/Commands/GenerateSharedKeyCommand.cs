using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.DisasterRecovery.PanelServer;
using FENTATIA.Remote.TcpClients;

namespace FENTATIA.UI.Controls.DisasterRecovery.Commands
{
    internal class GenerateSharedKeyCommand : ICommand
    {
        private UcPanelServerViewModel _vm;

        public GenerateSharedKeyCommand(UcPanelServerViewModel ucPanelServerViewModel)
        {
            _vm = ucPanelServerViewModel;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Asks the controller to generate a new pre-shared key (true) and send it back, then marks the view
        /// model busy and starts its timer. Assumes a non-null view model.
        /// </summary>
        public void Execute(object parameter)
        {
            IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryGeneratePreSharedKeyCommandMsg(true);
            DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);

            _vm.IsCmdRunning = true;

            _vm.timer.Start();
        }
    }
}
