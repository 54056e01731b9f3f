/*
 * Asks the service over the remote dispatcher client to run a fast backup to the selected storage
 * right away. The order of checks and the silent return on a missing view model or selection match
 * the planned command. Only the confirmation text differs, and the message carries no date or
 * time.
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
    /// Starts a fast backup to the selected storage, with the same checks as BackupNowCommand.
    /// </summary>
    class FastBackupCommand : ICommand
    {
        UcPanelBackupViewModel _vm;
        public FastBackupCommand(UcPanelBackupViewModel vm)
        {
            _vm = vm;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Always enabled; the rules live in Execute, and CanExecuteChanged is never raised.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A negative index means nothing is selected, and the command returns without any
            // dialog, so the user gets no feedback.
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

            if (ConfigurationModel.DialogHelper.ShowDialogInfo(Rs.DlgFastBackup.Localize(), DialogChoices.Yes_No) == true)
            {
                // The index-to-StorageType cast depends on the storage list following the enum
                // order, and the final argument is always an empty string.
                IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryBackupFastExecuteCommandMsg((StorageType)_vm.StorageSelectedIndex, string.Empty);
                DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);
            }
        }
    }
}
