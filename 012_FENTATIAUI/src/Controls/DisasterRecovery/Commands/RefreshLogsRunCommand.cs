using System;
using System.Windows.Input;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using FENTATIA.Remote.TcpClients;

namespace FENTATIA.UI.Controls.DisasterRecovery.Commands
{
    /// <summary>
    /// Asks the controller for the log of the backup that is running, as RefreshLogsCommand does
    /// for the backup log.
    /// </summary>
    class RefreshLogsRunCommand : ICommand
    {
        UcPanelLogsViewModel _vm;
        public RefreshLogsRunCommand(UcPanelLogsViewModel vm)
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
            DoRefresh();
        }

        public static void DoRefresh()
        {
            IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryGetBackupLogRunCommandMsg();
            DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);
        }
    }
}
