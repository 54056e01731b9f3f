/*
 * Context menu command that resets the shared ContextHelper instance. It is enabled only while the
 * installation singleton reports no task in progress and live data switched off. It listens to the
 * signal view model, and when SelectedItem or IsLiveDataEnabled changes it raises
 * CanExecuteChanged on the dispatcher captured at construction, so the UI asks CanExecute again.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewSignals.Commands.ContextMenu {
    public class ResetContextCommand : ICommand {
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
            // Reads the installation singleton on every call. The selected item plays no part in
            // this result.
            return !CurrInstallation.IsTaskInProgress && !CurrInstallation.IsLiveDataEnabled;
        }

        public ResetContextCommand(UcSignalViewModel ucSignalViewModel) {
            // When no WPF Application exists, the dispatcher of the constructing thread is used.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucSignalViewModel = ucSignalViewModel;
            // ucSignalViewModel must be non-null here. Call DeregisterEvents when the command is
            // no longer used, since this subscription keeps it referenced from the view model.
            _ucSignalViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents() {
            _ucSignalViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled")) {
                Dispatcher.InvokeIfRequired(() => {
                    if (CanExecuteChanged != null) {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter) {
            ContextHelper.GetInstance().Reset();
        }

        private Installation CurrInstallation {
            get { return Installation.GetInstance(); }
        }
    }
}
