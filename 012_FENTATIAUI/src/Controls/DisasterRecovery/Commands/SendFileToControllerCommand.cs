/*
 * Copies a backup file from the PC to the controller's USB or SD storage, then offers to restore
 * from it. It needs a connected controller and a selected file, and the file must be smaller than
 * the space reported as available. The file is sent with UwpRemoteClient using a key, and progress
 * events update PercentageSend. After a successful copy and a Yes, a restore-execute message is
 * sent with the file's path on the controller. The selection and progress are reset once the
 * transfer ends, except on the disabled-service path.
 */
using Dispatcher.Library.Json.Messages;
using FENTATIA.Model.Tasks.FirmwareUpdate;
using FENTATIA.UwpRemoteClients;
using FENTATIA.Remote.DisasterRecovery;
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.DisasterRecovery.PanelRecover;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Localization;
using System.Windows;
using FENTATIA.Model.Configurations;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;
using FENTATIA.UI.Controls.DisasterRecovery.Common;
using System.IO;
using static FENTATIA.Remote.DisasterRecovery.MessageBodies.Common.Enum;
using Rs = FENTATIA.Localization.Keys.Windows.DisasterRecovery;

namespace FENTATIA.UI.Controls.DisasterRecovery.Commands
{
    class SendFileToControllerCommand : ICommand
    {
        UcPanelRecoverViewModel _vm;
        /// <summary>
        /// Reset at the start of each Execute and set from progress events in the Error state.
        /// </summary>
        string transferError;

        public SendFileToControllerCommand(UcPanelRecoverViewModel vm)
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
            string sourcePath = "";
            string destPath = "";
            string controllerIP = "";
            bool returnCode = true;
            transferError = "";
            // Without a connection or a selected file, the command does nothing.
            if (_vm.ControllerConnected && (string.Empty != _vm.SelectedFileToSend))
            {
                controllerIP = _vm.GetControllerIP();
                sourcePath = _vm.SelectedFileToSend;
                // Any index other than Usb, MicroSd included, targets "sd/".
                if(_vm.StorageSelectedIndex == (int)StorageDeviceEnum.Usb)
                {
                    destPath = "usb/";
                }
                else
                {
                    destPath = "sd/";
                }

                FileInfo fileInfo = new FileInfo(_vm.SelectedFileToSend);
                long p = fileInfo.Length;
                // The comparison is strict, so a file exactly the size of the free space gets the
                // warning.
                if (_vm.GetAvailableSpace() > (ulong)p)
                {
                    // IsRestoreRunning stays true while the transfer runs and is cleared on both
                    // result paths below.
                    _vm.IsRestoreRunning = true;

                    UwpRemoteClient sender = new UwpRemoteClient();
                    // The handler is attached only for this transfer and removed right after it
                    // returns.
                    sender.Send += OnUwpRemoteClientSend;

                    sender.ResetSend();

                    string pathKey = TaskFirmwareUpdateHelper.GetKeyPath();
                    int port = 52326;
                    string username = "diskuser";
                    // The returned result, not transferError, decides below whether a restore is
                    // offered.
                    returnCode = sender.SendFileToRemoteDeviceUsingKey(sourcePath, destPath, controllerIP, username, pathKey, port, 1);

                    sender.Send -= OnUwpRemoteClientSend;
                }
                else
                {
                    string msg = Rs.PcRestoreNoSpace.Localize();
                    ConfigurationModel.DialogHelper.ShowDialogWarning(msg, DialogChoices.Ok);
                    return;
                }

                if (returnCode)
                {
                    _vm.IsRestoreRunning = false;

                    if (!_vm.ServiceEnabled)
                    {
                        string msg = Rs.RecoveryError.Localize();
                        ConfigurationModel.DialogHelper.ShowDialogError(msg, DialogChoices.Ok);
                        return;
                    }

                    // An index outside StorageDeviceEnum gives null here, which selects the USB
                    // folder below.
                    string storage = Enum.GetName(typeof(StorageDeviceEnum), _vm.StorageSelectedIndex);
                    bool? dlgResult;
                    dlgResult = ConfigurationModel.DialogHelper.ShowDialogInfo(Rs.DlgRestore.Localize(), DialogChoices.Yes_No);
                    if (dlgResult == true)
                    {
                        _vm.PercentageSend = 0;
                        string file = "";
                        // e.g. "C:\bk\a.bck" sent to USB becomes "/mnt/usb/a.bck", which matches
                        // the "usb/" upload folder.
                        if (storage == "MicroSd")
                        {
                            file = "/mnt/sd/";
                        }
                        else
                        {
                            file = "/mnt/usb/";
                        }

                        file = file + Path.GetFileName(_vm.SelectedFileToSend);

                        // The last flag is false, so the source is never treated as remote here.
                        IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryRestoreExecuteCommandMsg((StorageType)_vm.StorageSelectedIndex, file, string.Empty, false);
                        DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);
                    }
                    // The reset happens whether the user confirmed or declined.
                    _vm.SelectedFileToSend = "";
                    _vm.PercentageSend = 0;
                }
                else
                {
                    _vm.IsRestoreRunning = false;

                    _vm.SelectedFileToSend = "";
                    _vm.PercentageSend = 0;
                }
            }
        }

        /// <summary>
        /// Called for each progress event; the percentage is copied even in the Error state, and
        /// the error text is stored then.
        /// </summary>
        void OnUwpRemoteClientSend(object sender, UwpRemoteClientSendEventArgs e)
        {
            _vm.PercentageSend = e.Percentage;
            if (e.State == UwpRemoteClientSendEventArgs.States.Error)
            {
                transferError = e.ErrorInfo;
                return;
            }
        }
    }
}
