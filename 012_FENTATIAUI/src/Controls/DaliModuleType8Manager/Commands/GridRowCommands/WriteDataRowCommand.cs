/*
 * Lets a ballast row write its edited levels and timing values to that ballast through the
 * selected module, addressing the ballast by Index. The enable conditions match those of the read,
 * restore and address row commands. They are refreshed whenever the main view model reports a
 * change to one of the watched properties, and CanExecuteChanged is raised on the dispatcher
 * captured at construction. The values are read from the row view model at the moment Execute
 * runs, so edits made before the click are the ones sent.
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
    public class WriteDataRowCommand : ICommand
    {
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// Supplies Index and the values to write, and its IsFlashingBallast disables the command.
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
            // The button is disabled while this row is flashing or discovery is running, so a
            // write cannot be started from it then.
            return _ucDaliModuleType8ViewModel.IsControllerConnected && _ucDaliModuleType8ViewModel.MasterDaliIsConnected && _ucDaliModuleType8ViewModel.CurrentSelectedModule != null && !_installationDiscoveredBallastViewModel.IsFlashingBallast && !_ucDaliModuleType8ViewModel.IsInDiscovery && _ucDaliModuleType8ViewModel.SelectedBallast != null;
        }

        public WriteDataRowCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel, InstallationDiscoveredBallastViewModel installationDiscoveredBallastViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _installationDiscoveredBallastViewModel = installationDiscoveredBallastViewModel;
            // Subscribed for the life of the command; DeregisterEvents is the only place the
            // handler is removed.
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Editing the row's own values does not re-query CanExecute, and CanExecute reads none
            // of those values.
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
                // The event is raised through the captured dispatcher because WPF command sources
                // must update on the UI thread.
                Dispatcher.InvokeIfRequired(updateButtonIsEnabled, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // If either the module or the row is missing, nothing is sent and no error is
            // reported.
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null && _installationDiscoveredBallastViewModel != null)
            {
                // Nine values follow Index, in the order MinLevel, MaxLevel, PowerOnLevel,
                // SystemFailureLevel, FadeTime, FadeRate, TcMin, TcMax, TcPowerOnLevel; the order
                // must match the parameter order of SendSetParametersTaskCmd.
                // TcSystemFailureLevel, the groups and the addresses are not part of this write.
                CommandManager.GetInstance().SendSetParametersTaskCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, _installationDiscoveredBallastViewModel.Index,
                                    _installationDiscoveredBallastViewModel.MinLevel, _installationDiscoveredBallastViewModel.MaxLevel, _installationDiscoveredBallastViewModel.PowerOnLevel, _installationDiscoveredBallastViewModel.SystemFailureLevel,
                                    _installationDiscoveredBallastViewModel.FadeTime, _installationDiscoveredBallastViewModel.FadeRate, _installationDiscoveredBallastViewModel.TcMin, _installationDiscoveredBallastViewModel.TcMax, _installationDiscoveredBallastViewModel.TcPowerOnLevel);
            }
        }
    }
}
