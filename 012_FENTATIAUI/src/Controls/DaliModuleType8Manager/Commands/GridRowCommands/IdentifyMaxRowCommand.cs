/*
 * Row-level WPF command that sends an identify request for one discovered ballast row, addressed
 * by the selected module's SinHigh, SinMed and SinLow values, its network address and the row's
 * NewSA. The last argument is the fixed value 254, where the value variant passes the row's
 * LevelValue. Execute first clears the flashing flags of every row and notifies the parent, then
 * sends. CanExecuteChanged is re-raised whenever one of the watched parent properties changes, and
 * DeregisterEvents undoes the constructor's subscription.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Dispatcher.Library;
using FENTATIA.ObjectModel;
using FENTATIA.Model.Controller.Commands;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Extensions;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.GridRowCommands
{
    public class IdentifyMaxRowCommand : ICommand
    {
        /// <summary>
        /// Parent view model: connection and discovery state, selected module, row list and
        /// PropertyChanged source.
        /// </summary>
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// The row whose NewSA is sent and whose IsFlashingBallast disables this command.
        /// </summary>
        private readonly InstallationDiscoveredBallastViewModel _installationDiscoveredBallastViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;


        public event EventHandler CanExecuteChanged;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        /// <summary>
        /// All five conditions must hold; the row check reads this row's IsFlashingBallast, which
        /// the flash command sets on every row except the one flashing.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel == null) return false;

            return _ucDaliModuleType8ViewModel.IsControllerConnected &&
                    _ucDaliModuleType8ViewModel.MasterDaliIsConnected &&
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule != null &&
                    !_installationDiscoveredBallastViewModel.IsFlashingBallast &&
                    !_ucDaliModuleType8ViewModel.IsInDiscovery;
        }

        #region Constructor
        
        public IdentifyMaxRowCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel, InstallationDiscoveredBallastViewModel installationDiscoveredBallastViewModel)
        {
            // When no Application object exists the dispatcher of the thread running the
            // constructor is taken.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher; // If it is not set, let's get the current value      
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _installationDiscoveredBallastViewModel = installationDiscoveredBallastViewModel;
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            // Call when the row is discarded, otherwise the parent's event keeps this command
            // reachable.
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        #endregion

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A property read by CanExecute but absent from this list would not refresh bound
            // buttons when it changes.
            if (
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsWorking)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsControllerConnected)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.MasterDaliIsConnected)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.CurrentSelectedModule)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsFlashingBallast)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsInDiscovery))
            )
                Dispatcher.InvokeIfRequired(() =>
                {
                    // Raised through InvokeIfRequired on the dispatcher captured at construction.
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });

        }

        public void Execute(object parameter)
        {
            // With no selected module nothing is sent and no flag is reset; the parameter is
            // ignored.
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
            {
                //unbinding all flashing
                foreach (var installationDiscoveredBallastViewModel in _ucDaliModuleType8ViewModel.InstallationBallastSource)
                    installationDiscoveredBallastViewModel.LampStatusFlashing = installationDiscoveredBallastViewModel.IsFlashingBallast = false;

                // The loop above clears both flags on every row, this one included, before the
                // parent is notified once.
                _ucDaliModuleType8ViewModel.NotifyIsFlashingBallast();

                // Sent after the reset, so no row is marked flashing when the request goes out.
                CommandManager.GetInstance().SendIdentifyCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress,
                    _installationDiscoveredBallastViewModel.NewSA, 254);
            }
        }
    }
}
