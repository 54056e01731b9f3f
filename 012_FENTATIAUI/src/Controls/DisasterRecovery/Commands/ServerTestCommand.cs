using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.DisasterRecovery.PanelServer;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Localization;
using System.Windows;
using FENTATIA.Model.Configurations;
using FENTATIA.Remote.DisasterRecovery.MessageBodies;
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
                // Protocol and authentication are sent as the server type they make together (FTP,
                // SFTP with password, SFTP with pre-shared key). The address is sent as host:port,
                // e.g. "host" with port 21 gives "host:21".
                IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryServerTestCommandMsg(
                                                    (int)GetServerType(_vm.ProtocolTypeIndex, _vm.AuthenticationModeIndex),
                                                    _vm.ServerAddress + ":" + _vm.ServerPort.ToString(),
                                                    _vm.ServerDirectory,
                                                    _vm.Username,
                                                    _vm.Password);
                DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);

                _vm.IsCmdRunning = true;

                _vm.timer.Start();
            }
        }

        /// <summary>
        /// The controller's remote server type for the panel's protocol and authentication
        /// indexes: FTP whatever the authentication, SFTP with a password, or SFTP with a key.
        /// </summary>
        internal static MsgBodyDisasterRecoveryFtpServerPasswordGet.ResmoteServerType GetServerType(int protocolTypeIndex, int authenticationModeIndex)
        {
            if (protocolTypeIndex == (int)Common.ProtocolTypeEnum.Ftp)
                return MsgBodyDisasterRecoveryFtpServerPasswordGet.ResmoteServerType.Ftp;
            return authenticationModeIndex == (int)Common.AuthenticationModeEnum.UserPassword
                ? MsgBodyDisasterRecoveryFtpServerPasswordGet.ResmoteServerType.Sftp
                : MsgBodyDisasterRecoveryFtpServerPasswordGet.ResmoteServerType.SftpKey;
        }
    }
}
