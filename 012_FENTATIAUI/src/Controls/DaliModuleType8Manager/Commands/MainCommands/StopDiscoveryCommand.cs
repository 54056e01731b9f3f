/*
 * Stops a running discovery from the UI. CanExecute asks only for a selected module and both
 * connections, not for IsInDiscovery to be clear, so the command stays available during a run. The
 * PropertyChanged handler still watches IsInDiscovery and the other gating properties and raises
 * CanExecuteChanged through the stored dispatcher. Execute resets the view model's discovery
 * flags, updates the progress bar, and sends the stop command through the CommandManager
 * singleton.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Controller.Commands;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Controls.DaliModuleType8Manager;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class StopDiscoveryCommand : ICommand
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

            // There is no IsInDiscovery condition here, unlike the start commands, so stopping is
            // possible while a discovery is in progress.
            return _ucDaliModuleType8ViewModel.CurrentSelectedModule != null &&
                   _ucDaliModuleType8ViewModel.IsControllerConnected &&
                _ucDaliModuleType8ViewModel.MasterDaliIsConnected;
        }

        public StopDiscoveryCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = (Application.Current != null) ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;

            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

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
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule == null)
            {
                return;
            }
            // The discovery flags are cleared locally before the stop command is sent, without
            // waiting for any reply. This is also where IsNewDiscoveryWithInit, set by
            // StartNewDiscoveryCommand, goes back to false.
            _ucDaliModuleType8ViewModel.IsNewDiscovery = false;
            _ucDaliModuleType8ViewModel.IsInDiscovery = false;
            _ucDaliModuleType8ViewModel.IsNewDiscoveryWithInit = false;
            // OverwriteGroupValue goes back to true, the same value that StartNewDiscoveryCommand
            // always sets.
            _ucDaliModuleType8ViewModel.OverwriteGroupValue = true;
            _ucDaliModuleType8ViewModel.ManageProgressBar(4, 0, 0);

            // Unlike the start commands, the stop request carries no module Sin parts and no
            // network address.
            CommandManager.GetInstance().SendStopDiscoveryTaskCmd();
        }


    }
}
