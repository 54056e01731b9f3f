/*
 * Lets a ballast row give a ballast a new short address. Execute sends the row's SaAdressToSet,
 * together with its Index, to the selected module on that module's network. CanExecute requires a
 * connected controller and master DALI, a selected module and ballast, no flashing on this row and
 * no discovery in progress. When the main view model reports a change to one of those properties,
 * the command raises CanExecuteChanged on the dispatcher captured at construction. The constructor
 * subscribes and DeregisterEvents unsubscribes, so each instance needs exactly one call to
 * DeregisterEvents.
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
    public class SetSaAddressRowCommand : ICommand
    {
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// Supplies SaAdressToSet and Index to Execute, and IsFlashingBallast to CanExecute.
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
            // A change to SaAdressToSet alone does not affect whether the command is enabled.
            return _ucDaliModuleType8ViewModel.IsControllerConnected && _ucDaliModuleType8ViewModel.MasterDaliIsConnected && _ucDaliModuleType8ViewModel.CurrentSelectedModule != null && !_installationDiscoveredBallastViewModel.IsFlashingBallast && !_ucDaliModuleType8ViewModel.IsInDiscovery && _ucDaliModuleType8ViewModel.SelectedBallast != null;
        }

        public SetSaAddressRowCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel, InstallationDiscoveredBallastViewModel installationDiscoveredBallastViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _installationDiscoveredBallastViewModel = installationDiscoveredBallastViewModel;
            // From here on, the main view model keeps this command alive until DeregisterEvents
            // runs.
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The names are matched exactly as strings; a property that is not listed never
            // refreshes the button.
            if (e.PropertyName.Equals("IsWorking") ||
                e.PropertyName.Equals("IsControllerConnected") ||
                e.PropertyName.Equals("MasterDaliIsConnected") ||
                e.PropertyName.Equals("SelectedBallast") ||
                e.PropertyName.Equals("CurrentSelectedModule") ||
                e.PropertyName.Equals("IsFlashingBallast") ||
                e.PropertyName.Equals("IsInDiscovery"))
            {
                // CanExecuteChanged is read inside the delegate, so handlers attached before it
                // runs on the dispatcher are still notified.
                Action updateButtonIsEnabled = delegate ()
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                };
                Dispatcher.InvokeIfRequired(updateButtonIsEnabled, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Unlike the read and restore commands, Execute also checks that the row view model is
            // not null before using it.
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null && _installationDiscoveredBallastViewModel != null)
            {
                // The device is located by Index, not by its current address.
                CommandManager.GetInstance().SendSetSaAdressCommand(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, _installationDiscoveredBallastViewModel.SaAdressToSet, _installationDiscoveredBallastViewModel.Index);
            }
        }
    }
}
