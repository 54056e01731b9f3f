/*
 * Context menu command that sends a set-carpark-outdoor-status command with value 1 to the module
 * behind the selected signal. It is enabled only with live data on, no task in progress, and a
 * selected item whose ProviderPartNumber equals the fixed part-number string. Execute finds the
 * module by ProviderId in the installation singleton and checks its own PartNumber against the
 * same string. It builds the command from the module's FormattedSin, byte address and the value,
 * and sends it through the communication manager singleton.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewSignals.Commands.ContextMenu {
    public class SetOutDoorCpOccupiedCommand : ICommand {
        private readonly UcSignalViewModel _ucSignalViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;
        protected System.Windows.Threading.Dispatcher Dispatcher {
            get { return _dispatcher; }
        }

        public bool CanExecute(object parameter) {
            if (_ucSignalViewModel == null) {
                return false;
            }
            return CurrInstallation.IsLiveDataEnabled &&
                !CurrInstallation.IsTaskInProgress &&
                _ucSignalViewModel.SelectedItem != null &&
                _ucSignalViewModel.SelectedItem.ProviderPartNumber == "SBPSMWBAT";
        }

        public SetOutDoorCpOccupiedCommand(UcSignalViewModel ucSignalViewModel) {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucSignalViewModel = ucSignalViewModel;
            _ucSignalViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents() {
            _ucSignalViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only these two property names make the UI ask CanExecute again, and the call is
            // routed through the captured dispatcher.
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled")) {
                Dispatcher.InvokeIfRequired(() => {
                    if (CanExecuteChanged != null) {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter) {
            if (_ucSignalViewModel.SelectedItem != null) {
                // The cast gives null when the element is not an IModule, so such providers are
                // skipped. The part number is checked on the module itself rather than on the
                // selected item's ProviderPartNumber.
                var module = CurrInstallation[_ucSignalViewModel.SelectedItem.ProviderId] as IModule;
                if (module != null && module.PartNumber == "SBPSMWBAT") {
                    // This value is the only difference from SetOutDoorCpFreeCommand, which sends
                    // 0.
                    int value = 1;
                    (InstallationCommunicationManager.GetInstance()).SendCommand(CommunicationManagerFactory.GetCommand_SetCarparkOutdoorStatus(module.FormattedSin, module.AddressAsByte(), value));
                }
            }
        }

        private Installation CurrInstallation {
            get { return Installation.GetInstance(); }
        }
    }
}
