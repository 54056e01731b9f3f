/*
 * Row-level WPF command that sends an identify-with-colour request for one discovered ballast row
 * through the CommandManager singleton. The request is addressed by the selected module's SinHigh,
 * SinMed and SinLow values, its network address and the row's NewSA. The constructor subscribes to
 * the parent view model's PropertyChanged, and the handler re-raises CanExecuteChanged for the
 * properties the enable check depends on, so bound buttons re-query it. Before sending, Execute
 * clears the flashing flags of every row in InstallationBallastSource and notifies the parent
 * once. DeregisterEvents must be called when the row is discarded to drop that subscription.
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
    public class IdentifyColourValueRowCommand : ICommand
    {
        /// <summary>
        /// Parent view model: supplies connection and discovery state, the selected module and the
        /// full row list, and is the PropertyChanged source that drives CanExecuteChanged.
        /// </summary>
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// The row this command acts on; its NewSA, LevelValue and ColourValue form the request
        /// payload, and its IsFlashingBallast blocks execution.
        /// </summary>
        private readonly InstallationDiscoveredBallastViewModel _installationDiscoveredBallastViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;


        public event EventHandler CanExecuteChanged;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        /// <summary>
        /// All five conditions must hold; the parameter is ignored.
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

        public IdentifyColourValueRowCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel, InstallationDiscoveredBallastViewModel installationDiscoveredBallastViewModel)
        {
            // Application.Current is null when no WPF Application object exists, and the fallback
            // then takes the dispatcher of whichever thread runs this constructor.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher; // If it is not set, let's get the current value      
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _installationDiscoveredBallastViewModel = installationDiscoveredBallastViewModel;
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }
        
        public void DeregisterEvents()
        {
            // Without this the parent's event keeps a reference to the command, so it stays
            // reachable and keeps raising CanExecuteChanged for as long as the parent lives.
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        #endregion

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only changes to these named properties trigger a re-query; a property read by
            // CanExecute but missing from this list would leave bound buttons showing a stale
            // enabled state.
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
                    // The raise goes through InvokeIfRequired on the dispatcher captured at
                    // construction rather than being invoked directly on the thread that raised
                    // PropertyChanged.
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });

        }

        public void Execute(object parameter)
        {
            // Without a selected module there is nothing to address, so nothing happens, not even
            // the flag reset.
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
            {
                //unbinding all flashing
                foreach (var installationDiscoveredBallastViewModel in _ucDaliModuleType8ViewModel.InstallationBallastSource)
                    installationDiscoveredBallastViewModel.LampStatusFlashing = installationDiscoveredBallastViewModel.IsFlashingBallast = false;

                // The chained assignment in the loop above sets IsFlashingBallast to false and
                // then LampStatusFlashing to that same false, on this row as well as all others;
                // the parent is notified once after the whole list is reset.
                _ucDaliModuleType8ViewModel.NotifyIsFlashingBallast();

                // The request is sent only after the reset, so by the time it goes out no row is
                // marked as flashing.
                CommandManager.GetInstance().SendIdentifyColourCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress,
                    _installationDiscoveredBallastViewModel.NewSA,
                    _installationDiscoveredBallastViewModel.LevelValue,
                    _installationDiscoveredBallastViewModel.ColourValue);
            }
        }
    }
}
