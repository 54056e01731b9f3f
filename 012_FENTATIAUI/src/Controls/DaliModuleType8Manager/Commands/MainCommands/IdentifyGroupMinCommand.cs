/*
 * Sends an identify command for one group of the selected module. Execute clears the flashing and
 * lamp-flashing flags on every ballast row and asks the view model to publish that. It then passes
 * IdentifyGroupValue, offset by 63, to the shared CommandManager. CanExecute needs a connected
 * controller, a connected master DALI, no discovery running and a selected module. The
 * PropertyChanged handler re-raises CanExecuteChanged on the captured dispatcher for those inputs,
 * IsWorking and IsFlashingBallast. DeregisterEvents detaches it.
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
    public class IdentifyGroupMinCommand : ICommand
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

            // All four must hold; the module test comes last, so the connection and discovery
            // flags are always read first.
            return _ucDaliModuleType8ViewModel.IsControllerConnected &&
                    _ucDaliModuleType8ViewModel.MasterDaliIsConnected &&
                    !_ucDaliModuleType8ViewModel.IsInDiscovery &&
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule != null;
        }

        public IdentifyGroupMinCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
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
            // Besides the CanExecute inputs, IsWorking and IsFlashingBallast changes also trigger
            // a refresh of the bound button.
            if (e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsWorking)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsControllerConnected)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.MasterDaliIsConnected)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.CurrentSelectedModule)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsFlashingBallast)) ||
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
            // Execute can be called without CanExecute, so the module is checked again. The group
            // argument sent is IdentifyGroupValue + 63, so a value of 1 goes out as 64.
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
            {
                foreach(var ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
                {
                    // Clears both flags on every row, checked or not. The chain sets
                    // IsFlashingBallast to false, then LampStatusFlashing from that result.
                    ballast.LampStatusFlashing = ballast.IsFlashingBallast = false;
                }
                // Called once, after the loop, when every row's flags are already cleared.
                _ucDaliModuleType8ViewModel.NotifyIsFlashingBallast();
                //Value of 1 - the telegra with group min value geens signals specific group
                CommandManager.GetInstance().SendIdentifyCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh, 
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, 
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, 
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, 
                    _ucDaliModuleType8ViewModel.IdentifyGroupValue + 63, 
                    1);
            }
        }
    }
}
