/*
 * Starts flashing across the selected module. Execute marks every row in InstallationBallastSource
 * as flashing, asks the view model to publish that, then has the shared CommandManager send a
 * flash task to the module. CanExecute needs a selected module, a connected controller, a
 * connected master DALI and no discovery running. The PropertyChanged handler re-raises
 * CanExecuteChanged on the captured dispatcher when any of those or IsWorking changes.
 * DeregisterEvents detaches it from the view model.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Controller.Commands;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class GlobalAllFlashingCommand : ICommand
    {
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// Captured once at construction; CanExecuteChanged is raised through it.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel == null)
            {
                return false;
            }

            return _ucDaliModuleType8ViewModel.CurrentSelectedModule != null &&
                    _ucDaliModuleType8ViewModel.IsControllerConnected &&
                    _ucDaliModuleType8ViewModel.MasterDaliIsConnected &&
                    !_ucDaliModuleType8ViewModel.IsInDiscovery;
        }

        public GlobalAllFlashingCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            // Without a WPF Application object, falls back to the dispatcher of the constructing
            // thread.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _ucDaliModuleType8ViewModel.PropertyChanged += _ucDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= _ucDaliModuleType8ViewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void _ucDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Mirrors the inputs of CanExecute plus IsWorking; keep the two lists in step when
            // adding a condition.
            if (e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsWorking)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.CurrentSelectedModule)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsControllerConnected)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.MasterDaliIsConnected)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsInDiscovery)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new System.EventArgs());
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Execute can be called without CanExecute, so the module is checked again; with no
            // module the command does nothing.
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
            {
                // Every row is marked, whether its IsChecked is set or not.
                foreach (var ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
                {
                    ballast.IsFlashingBallast = true;
                }
                // Called once, after the loop, when every row's flag is already true.
                _ucDaliModuleType8ViewModel.NotifyIsFlashingBallast();
                //Start flashing from address 00 = command value 80
                CommandManager.GetInstance().SendSetFlashTaskCommand(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress,
                    80);
            }
        }
    }
}
