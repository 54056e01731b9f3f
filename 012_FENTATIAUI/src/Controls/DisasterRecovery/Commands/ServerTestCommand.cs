using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.DisasterRecovery.PanelServer;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Localization;
using System.Windows;
using FENTATIA.Model.Configurations;
using FENTATIA.Remote.DisasterRecovery;

namespace FENTATIA.UI.Controls.DisasterRecovery.Commands
{
    class ServerTestCommand : ICommand
    {
        UcPanelServerViewModel _vm;
        public ServerTestCommand(UcPanelServerViewModel vm)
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

            // With a blank server address no test is sent and the busy state is left untouched.
            if ((!String.IsNullOrWhiteSpace(_vm.ServerAddress)))
            {
                // Protocol and authentication are sent as enum member names taken from the
                // selected indexes. The address is sent as host:port, e.g. "host" with port 21
                // gives "host:21".
                IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryServerTestCommandMsg(
                                                    Enum.GetName(typeof(Common.ProtocolTypeEnum), _vm.ProtocolTypeIndex),
                                                    Enum.GetName(typeof(Common.AuthenticationModeEnum), _vm.AuthenticationModeIndex),
                                                    _vm.ServerAddress + ":" + _vm.ServerPort.ToString(),
                                                    _vm.ServerDirectory,
                                                    _vm.Username,
                                                    _vm.Password);
                DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);

                _vm.IsCmdRunning = true;

                _vm.timer.Start();
            }
        }
    }
}
