/*
 * Starts a restore from the file selected in the recover panel. A selected item with a path and an
 * enabled service are required. After the user confirms, a restore-execute message is sent to the
 * remote dispatcher.
 */
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.DisasterRecovery.PanelRecover;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Localization;
using System.Windows;
using FENTATIA.Model.Configurations;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;
using static FENTATIA.Remote.DisasterRecovery.MessageBodies.Common.Enum;
using Rs = FENTATIA.Localization.Keys.Windows.DisasterRecovery;

namespace FENTATIA.UI.Controls.DisasterRecovery.Commands
{
    class RestoreCommand : ICommand
    {
        UcPanelRecoverViewModel _vm;
        public RestoreCommand(UcPanelRecoverViewModel vm)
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
            // A missing selection or a missing path returns silently, with no dialog.
            if (_vm.RecoverFileSelectedItem == null)
            {
                return;
            }

            if (_vm.RecoverFileSelectedItem.OriginalPath == null)
            {
                return;
            }

            // Only this case is reported to the user; it is checked before the confirmation
            // dialog.
            if (!_vm.ServiceEnabled)
            {
                string msg = Rs.RecoveryError.Localize();
                ConfigurationModel.DialogHelper.ShowDialogError(msg, DialogChoices.Ok);
                return;
            }

            bool? dlgResult;
            dlgResult = ConfigurationModel.DialogHelper.ShowDialogInfo(Rs.DlgRestore.Localize(), DialogChoices.Yes_No);
            if (dlgResult == true)
            {
                // SelectedRecoverSource is cast to StorageType as the source, and the password
                // argument is empty. The last flag is true only for the Remote source, e.g. a
                // local storage source sends false.
                IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryRestoreExecuteCommandMsg((StorageType)_vm.SelectedRecoverSource, _vm.RecoverFileSelectedItem.OriginalPath, string.Empty, _vm.SelectedRecoverSource == (int)StorageType.Remote);
                DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);
            }
        }
    }
}
