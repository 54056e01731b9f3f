/*
 * Requests the backup log from the controller through the remote dispatcher. Execute ignores both
 * its parameter and the view model, and only calls DoRefresh.
 */
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using System;
using System.Windows.Input;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Localization;
using System.Windows;
using FENTATIA.Localization;
using static FENTATIA.Localization.Keys.Windows;
using FENTATIA.Model;
using FENTATIA.Model.Configurations;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Windows;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.DisasterRecovery.Commands
{
    class RefreshLogsCommand : ICommand
    {
        UcPanelLogsViewModel _vm;
        public RefreshLogsCommand(UcPanelLogsViewModel vm)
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

        /// <summary>
        /// Static and independent of any view model, so code outside the command can also trigger a
        /// log refresh.
        /// </summary>
        public static void DoRefresh()
        {
            IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryGetBackupLogCommandMsg();
            DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);
        }
    }
}
