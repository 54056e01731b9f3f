/*
 * Context menu command that builds a request from the selected signal's AvailableRequests text and
 * runs it on the matching installation element. The response is then handed to ResponseManager. It
 * is enabled only with live data on, no task in progress, and a selected item whose
 * AvailableRequests is non-empty. It raises CanExecuteChanged through the captured dispatcher when
 * the view model reports a SelectedItem or IsLiveDataEnabled change.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Core.Requests;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewSignals.Commands.ContextMenu {
    public class ResetCounterCommand : ICommand {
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
                   !CurrInstallation.IsTaskInProgress
                   && _ucSignalViewModel.SelectedItem != null
                   && !String.IsNullOrEmpty(_ucSignalViewModel.SelectedItem.AvailableRequests);
        }

        public ResetCounterCommand(UcSignalViewModel ucSignalViewModel) {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucSignalViewModel = ucSignalViewModel;
            _ucSignalViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents() {
            _ucSignalViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Other property names raise nothing, and neither does a change of IsTaskInProgress on
            // the installation. The enabled state is asked for again only after these two changes.
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled")) {
                Dispatcher.InvokeIfRequired(() => {
                    if (CanExecuteChanged != null) {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter) {
            // The conditions are checked again because Execute can be called without CanExecute. A
            // whitespace-only AvailableRequests passes CanExecute but is skipped here.
            if (_ucSignalViewModel.SelectedItem != null && !String.IsNullOrWhiteSpace(_ucSignalViewModel.SelectedItem.AvailableRequests)) {
                IRequest request = RequestFactory.GetRequest(_ucSignalViewModel.SelectedItem.AvailableRequests);
                // The element is looked up by the selected item's Id. If it is null, no request
                // runs and no response is handled.
                IElement element = CurrInstallation[_ucSignalViewModel.SelectedItem.Id];
                if (element != null) {
                    IResponse response = element.Execute(request);
                    ResponseManager.Instance.Manage(response);
                }
            }
        }

        private Installation CurrInstallation {
            get { return Installation.GetInstance(); }
        }
    }
}
