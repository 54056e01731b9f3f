/*
 * Starts validation of all rows in the view model for the selected module. It shares the gate of
 * the discovery commands: a selected module, both connections, and no discovery running. The gate
 * is re-queried through the stored dispatcher when any of those properties or IsWorking changes.
 * Execute hands the work to ValidateAllRows with false and sends nothing to the controller itself.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Controls.DaliModuleType8Manager;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class ValidateConfigurationCommand : ICommand
    {
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel == null)
            {
                return false;
            }

            // Disabled while IsInDiscovery is set. StopDiscoveryCommand clears that flag, and when
            // the view model reports the change, the handler below raises CanExecuteChanged.
            return _ucDaliModuleType8ViewModel.CurrentSelectedModule != null &&
                   _ucDaliModuleType8ViewModel.IsControllerConnected &&
            _ucDaliModuleType8ViewModel.MasterDaliIsConnected &&
            !_ucDaliModuleType8ViewModel.IsInDiscovery;
        }

        public ValidateConfigurationCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = (Application.Current != null) ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;

            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Names are compared against nameof values, so renaming a gating property on the view
        /// model keeps this filter in step at compile time.
        /// </summary>
        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsWorking)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.CurrentSelectedModule)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.MasterDaliIsConnected)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsControllerConnected)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsInDiscovery)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Guards Execute itself, since it can be called directly and not only through a bound
            // control that has already checked CanExecute.
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule == null)
            {
                return;
            }
            _ucDaliModuleType8ViewModel.ValidateAllRows(false);
        }
    }
}
