/*
 * Opens the send-configuration window, first resolving any clash with a running disaster-recovery
 * backup. When the view model's _AskDlgConfigDuringBackup flag is set, the user is warned. On yes,
 * a backup-abort message goes out through the remote dispatcher client before the window opens; on
 * no, nothing happens.
 */
using Dispatcher.Library.Json.Messages;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Interfaces;
using FENTATIA.Remote;
using FENTATIA.Remote.DisasterRecovery;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.UI.Windows.CyvatiaSendConfiguration;
using Keys = FENTATIA.Localization.Keys;

namespace SxTOOL.Commands
{
    internal class SendConfigurationToCpyCommand : MainViewCommand
    {
        public SendConfigurationToCpyCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSendConfigurationToCpyCommand;
            }
        }

        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteSendConfigurationToCpyCommand";
            }
        }
        public override void Execute(object parameter)
        {
            // Starts as true so that, when there is no backup to ask about, the window opens
            // directly.
            bool? ok = true;
            if (this.MainViewViewModel._AskDlgConfigDuringBackup)
            {
                ok = ConfigurationModel.DialogHelper.ShowDialogWarning(
                    Keys.Windows.DisasterRecovery.DlgConfigDuringBackup.Localize(), DialogChoices.YesNo);
                if (ok == true)
                {
                    IMessage message = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryBackupAbortCommandMsg();
                    DispatcherClientFactory.GetRemoteDispatcherClient().Send(message);
                }
            }
            // A no, a closed warning or a null result leaves ok not true, so the send window is
            // skipped.
            if (ok == true)
            {
                CyvatiaSendConfigurationWindow cpyWindows = new CyvatiaSendConfigurationWindow();
                cpyWindows.ShowDialog();
            }

        }
    }
}
