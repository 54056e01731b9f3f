using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.DisasterRecovery.Common;
using FENTATIA.UI.Controls.DisasterRecovery.PanelRecover;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Localization;
using System.Windows;

namespace FENTATIA.UI.Controls.DisasterRecovery.Commands
{
    class PrepareStorageSpaceCommand : ICommand
    {
        UcPanelRecoverViewModel _vm;
        public PrepareStorageSpaceCommand(UcPanelRecoverViewModel vm)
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
            // Needs a selected file and a MicroSd or Usb target; any other storage index sends
            // nothing. The storage index is sent as the device number (StorageType's order).
            if (string.Empty != _vm.SelectedFileToSend)
            {
                if (_vm.StorageSelectedIndex == (int)StorageDeviceEnum.MicroSd || _vm.StorageSelectedIndex == (int)StorageDeviceEnum.Usb)
                {
                    IMessage send = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryPrepareStorageSpaceCommandMsg(_vm.StorageSelectedIndex, true);
                    DispatcherClientFactory.GetRemoteDispatcherClient().Send(send);
                }
            }
        }
    }
}
