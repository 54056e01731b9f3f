/*
 * Row-level WPF command that unlinks one discovered ballast row by clearing its IsLinked flag and
 * having the row re-evaluate its status; no controller request is sent. Because nothing goes to
 * the hardware, CanExecute needs no connection, only a selected module, a row that is not flashing
 * and no discovery in progress. The constructor subscribes to the parent view model's
 * PropertyChanged so bound controls re-query CanExecute, and DeregisterEvents removes that
 * subscription.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Dispatcher.Library;
using FENTATIA.ObjectModel;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.GridRowCommands
{
    public class RemoveMatchCommand : ICommand
    {
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// The row whose link flag this command clears.
        /// </summary>
        private readonly InstallationDiscoveredBallastViewModel _installationDiscoveredBallastViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        /// <summary>
        /// Connection state is not read here, so the command stays usable while the controller is
        /// offline.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel == null) return false;

            return 
                _ucDaliModuleType8ViewModel.CurrentSelectedModule != null &&
                !_installationDiscoveredBallastViewModel.IsFlashingBallast &&
                !_ucDaliModuleType8ViewModel.IsInDiscovery;
        }

        #region Constructor

        public RemoveMatchCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel, InstallationDiscoveredBallastViewModel installationDiscoveredBallastViewModel)
        {
            // Uses the constructing thread's dispatcher when no Application object exists.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher; // If it is not set, let's get the current value      
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _installationDiscoveredBallastViewModel = installationDiscoveredBallastViewModel;
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }
        
        public void DeregisterEvents()
        {
            // Until this runs the parent's event keeps the command reachable.
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        #endregion

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // MasterDaliIsConnected is absent from this list, in line with CanExecute, which does
            // not read it.
            if (
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsWorking)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsControllerConnected)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.CurrentSelectedModule)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsFlashingBallast)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsInDiscovery))
            )
                Dispatcher.InvokeIfRequired(() =>
                {
                    // Raised via InvokeIfRequired on the dispatcher captured at construction.
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });

        }

        public void Execute(object parameter)
        {
            // The selected module is only checked, not used; the parameter is ignored.
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
            {
                // IsLinked is set before CheckBallastStatus so the check sees the new value;
                // swapping the two lines would evaluate the old link state.
                _installationDiscoveredBallastViewModel.IsLinked = false;
                _installationDiscoveredBallastViewModel.CheckBallastStatus();
            }
        }
    }
}
