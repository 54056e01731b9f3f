/*
 * Lets a ballast row ask the selected module to read back that ballast's data and settings,
 * addressing the ballast by the row's Index. The button is enabled only when the controller and
 * the master DALI are connected, a module and a ballast are selected, this row is not flashing and
 * no discovery is running. Changes to those properties on the main view model re-raise
 * CanExecuteChanged through the captured dispatcher. Execute only sends the request; it changes no
 * local state.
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
    public class ReadDataRowCommand : ICommand
    {
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        private readonly InstallationDiscoveredBallastViewModel _installationDiscoveredBallastViewModel;
        /// <summary>
        /// Captured once in the constructor, so later property changes from any thread raise
        /// CanExecuteChanged on this dispatcher.
        /// </summary>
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
            // SelectedBallast must be non-null, even though the request uses this row's own Index.
            return _ucDaliModuleType8ViewModel.IsControllerConnected && _ucDaliModuleType8ViewModel.MasterDaliIsConnected && _ucDaliModuleType8ViewModel.CurrentSelectedModule != null && !_installationDiscoveredBallastViewModel.IsFlashingBallast && !_ucDaliModuleType8ViewModel.IsInDiscovery && _ucDaliModuleType8ViewModel.SelectedBallast != null;
        }

        public ReadDataRowCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel, InstallationDiscoveredBallastViewModel installationDiscoveredBallastViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _installationDiscoveredBallastViewModel = installationDiscoveredBallastViewModel;
            // This subscription stays in place until DeregisterEvents removes it.
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // SelectedBallast is in this list because CanExecute reads it here, unlike in the
            // identify command.
            if (e.PropertyName.Equals("IsWorking") ||
                e.PropertyName.Equals("IsControllerConnected") ||
                e.PropertyName.Equals("MasterDaliIsConnected") ||
                e.PropertyName.Equals("SelectedBallast") ||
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
                // The event is raised on the captured dispatcher because WPF command sources
                // update bound controls on the UI thread.
                Dispatcher.InvokeIfRequired(updateButtonIsEnabled, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Only the module is checked again here; if Execute is called directly, the other
            // CanExecute conditions are not re-evaluated.
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
            {
                // The module is addressed by SinHigh, SinMed, SinLow and the network address from
                // GetNetwork(), and the ballast on it by Index.
                CommandManager.GetInstance().SendReadBallastDataSettingsTaskCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, _installationDiscoveredBallastViewModel.Index);
            }
        }
    }
}
