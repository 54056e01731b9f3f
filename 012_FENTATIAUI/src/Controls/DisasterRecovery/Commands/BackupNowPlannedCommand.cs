/*
 * Asks the service over the remote dispatcher client to run a backup at a chosen date and time.
 * Execute runs its checks in order. A missing view model or no selected storage returns silently.
 * Low space or a disabled service shows an error dialog and stops. Only after a yes on the
 * confirmation is the message built and sent.
 */
using Dispatcher.Library.Json.Messages;
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.DisasterRecovery.PanelBackup;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;
using FENTATIA.Remote.DisasterRecovery;
using static FENTATIA.Remote.DisasterRecovery.MessageBodies.Common.Enum;
using Rs = FENTATIA.Localization.Keys.Windows.DisasterRecovery;

namespace FENTATIA.UI.Controls.DisasterRecovery.Commands
{
    /// <summary>
    /// Plans a backup to the selected storage at the panel's planned date and time (the date and
    /// time parts of Consts.DATE_TIME_FMT), with the same checks as BackupNowCommand.
    /// </summary>
    class BackupNowPlannedCommand : ICommand
    {
        UcPanelBackupViewModel _vm;
        public BackupNowPlannedCommand(UcPanelBackupViewModel vm)
        {
            _vm = vm;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Always true and CanExecuteChanged is never raised, so the bound control stays enabled
        /// and Execute does all the gating.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            if (_vm == null || _vm.StorageSelectedIndex < 0)
            {
                return;
            }

            if (_vm.NoEnoughSpace)
            {
                ConfigurationModel.DialogHelper.ShowDialogError(Rs.DlgNoSpace.Localize(), DialogChoices.Ok);
                return;
            }

            if (!_vm.ServiceEnabled)
            {
                ConfigurationModel.DialogHelper.ShowDialogError(Rs.RecoveryError.Localize(), DialogChoices.Ok);
                return;
            }

            // Only an explicit true result sends the request; any other answer drops it.
            if (ConfigurationModel.DialogHelper.ShowDialogInfo(Rs.DlgBackup.Localize(), DialogChoices.Yes_No) == true)
            {
                // The selected index is cast straight to StorageType, so the storage list order
                // must match the enum order. The time uses the 24-hour pattern, so 2:05 PM becomes
                // "14:05:00".
                IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryBackupPlannedExecuteCommandMsg((StorageType)_vm.StorageSelectedIndex,
                    _vm.PlannedDate.ToString("yyyy-MM-dd"), _vm.PlannedTime.ToString("HH:mm:ss"), string.Empty);
                DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);
            }
        }
    }
}
