/*
 * Runs the panel's "backup now" action. It checks that a storage is selected, that it has enough
 * space and that the recovery service is enabled. It then asks the user to confirm and sends a
 * backup-execute message to the remote dispatcher. Failed checks are reported in dialogs, except
 * when no storage is selected. Nothing is sent when a check fails or the user declines.
 */
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.DisasterRecovery.Common;
using FENTATIA.UI.Controls.DisasterRecovery.PanelBackup;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Localization;
using System.Windows;
using FENTATIA.Model.Configurations;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;
using FENTATIA.Remote.DisasterRecovery;
using static FENTATIA.Remote.DisasterRecovery.MessageBodies.Common.Enum;
using Rs = FENTATIA.Localization.Keys.Windows.DisasterRecovery;

namespace FENTATIA.UI.Controls.DisasterRecovery.Commands
{
    class BackupNowCommand : ICommand
    {
        UcPanelBackupViewModel _vm;
        public BackupNowCommand(UcPanelBackupViewModel vm)
        {
            _vm = vm;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // Always executable; all checks are made inside Execute.
            return true;
        }

        public void Execute(object parameter)
        {
            if (_vm == null)
            {
                return;
            }

            // A negative index means no storage is selected, and the command then does nothing and
            // shows no dialog.
            if (((_vm.StorageSelectedIndex) >= 0))
            {
                if (!_vm.NoEnoughSpace)
                {
                    // The disabled-service error can only appear after the space check has passed.
                    if (!_vm.ServiceEnabled)
                    {
                        string msg = Rs.RecoveryError.Localize();
                        ConfigurationModel.DialogHelper.ShowDialogError(msg, DialogChoices.Ok);
                        return;
                    }
                    bool? dlgResult;
                    dlgResult = ConfigurationModel.DialogHelper.ShowDialogInfo(Rs.DlgBackup.Localize(), DialogChoices.Yes_No);
                    // The dialog result is nullable, so only an explicit true sends; false or null
                    // sends nothing.
                    if(dlgResult == true)
                    {
                        // The storage is sent as the StorageType of the selected index (the same
                        // order as StorageDeviceEnum); this view has no backup password.
                        IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryBackupExecuteCommandMsg((StorageType)_vm.StorageSelectedIndex, string.Empty);
                        DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);
                    }
                }
                else
                {
                    string msg = Rs.DlgNoSpace.Localize();
                    ConfigurationModel.DialogHelper.ShowDialogError(msg, DialogChoices.Ok);
                }

            }
        }
    }
}
