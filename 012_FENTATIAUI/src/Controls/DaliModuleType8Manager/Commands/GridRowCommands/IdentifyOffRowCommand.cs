/*
 * Lets a ballast row switch identification off. Execute clears the flashing flags on every ballast
 * in the main view model, then sends an identify command to the selected module, addressing the
 * ballast by this row's NewSA. Whether the command is enabled follows the main view model's
 * PropertyChanged events, which raise CanExecuteChanged through the dispatcher captured in the
 * constructor. The constructor subscribes to the main view model, so DeregisterEvents must be
 * called when the row is discarded; until then the main view model keeps the command alive.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.GridRowCommands
{
    public class IdentifyOffRowCommand : ICommand
    {
        /// <summary>
        /// Shared screen state: the connection flags, the selected module, the discovery state and
        /// the full ballast list.
        /// </summary>
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// The grid row this command belongs to; while this row is flashing, the command is
        /// disabled.
        /// </summary>
        private readonly InstallationDiscoveredBallastViewModel _installationDiscoveredBallastViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get
            {
                return _dispatcher;
            }
        }

        public bool CanExecute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel == null)
            {
                return false;
            }
            // Unlike the other row commands, this one does not require SelectedBallast, only a
            // selected module.
            return _ucDaliModuleType8ViewModel.IsControllerConnected && _ucDaliModuleType8ViewModel.MasterDaliIsConnected && _ucDaliModuleType8ViewModel.CurrentSelectedModule != null && !_installationDiscoveredBallastViewModel.IsFlashingBallast && !_ucDaliModuleType8ViewModel.IsInDiscovery;
        }

        public IdentifyOffRowCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel, InstallationDiscoveredBallastViewModel installationDiscoveredBallastViewModel)
        {
            // With no WPF Application, it falls back to the dispatcher of the thread that builds
            // the command.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _installationDiscoveredBallastViewModel = installationDiscoveredBallastViewModel;
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names are compared exactly, so if a watched property is renamed on the main
            // view model, the button stops refreshing without any error.
            if (e.PropertyName.Equals("IsWorking") ||
                e.PropertyName.Equals("IsControllerConnected") ||
                e.PropertyName.Equals("MasterDaliIsConnected") ||
                e.PropertyName.Equals("CurrentSelectedModule") ||
                e.PropertyName.Equals("IsFlashingBallast") ||
                e.PropertyName.Equals("IsInDiscovery"))
            {
                Action updateButtonIsEnabled = delegate ()
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                };
                // WPF command sources must handle CanExecuteChanged on the UI thread, and the
                // property change may be raised from another thread.
                Dispatcher.InvokeIfRequired(updateButtonIsEnabled, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
            {
                // Every ballast is reset, not only this row, so no row is left flashing.
                foreach (InstallationDiscoveredBallastViewModel ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
                {
                    ballast.LampStatusFlashing = ballast.IsFlashingBallast = false;
                }
                // This is called only after the loop, once every row's flags are false.
                _ucDaliModuleType8ViewModel.NotifyIsFlashingBallast();
                // The last argument passed here is always 0.
                CommandManager.GetInstance().SendIdentifyCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                                        _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, _installationDiscoveredBallastViewModel.NewSA, 0);
            }
        }
    }
}
