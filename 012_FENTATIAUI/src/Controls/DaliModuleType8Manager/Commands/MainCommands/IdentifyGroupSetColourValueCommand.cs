/*
 * Sends a value and colour command addressed to one group on the selected module's network.
 * Execute clears both flashing flags on every row of the ballast list and calls
 * NotifyIsFlashingBallast once. It then passes the module's Sin bytes, the network address,
 * IdentifyGroupValue plus 63, GlobalValueForGroup and GlobalColourValueForGroup to the shared
 * CommandManager. CanExecute requires both connections, no discovery in progress, and a selected
 * module. The PropertyChanged handler also re-raises CanExecuteChanged when IsFlashingBallast or
 * IsWorking changes.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.Controller.Commands;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class IdentifyGroupSetColourValueCommand : ICommand
    {
        #region Fields

        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// Taken from Application.Current when an Application exists, otherwise from the
        /// constructing thread.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region ICommand members

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Properties

        protected System.Windows.Threading.Dispatcher Dispatcher
        { get { return _dispatcher; } }
        #endregion

        #region Methds

        /// <summary>
        /// All four conditions must hold; the module check comes last here, but the &amp;&amp;
        /// operator still makes the whole result false if it fails.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return !(_ucDaliModuleType8ViewModel == null)
                && _ucDaliModuleType8ViewModel.IsControllerConnected
                && _ucDaliModuleType8ViewModel.MasterDaliIsConnected
                && !_ucDaliModuleType8ViewModel.IsInDiscovery
                && _ucDaliModuleType8ViewModel.CurrentSelectedModule != null;
        }

        /// <summary>Initializes a new instance of the IdentifyGroupSetColourValueCommand class.</summary>
        public IdentifyGroupSetColourValueCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = (Application.Current != null) ?
                Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Besides the names that CanExecute reads, IsWorking and IsFlashingBallast also trigger a
        /// re-query.
        /// </summary>
        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This is used to manage Label Controls IsEnabled updating status.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("IsControllerConnected")
                || e.PropertyName.Equals("MasterDaliIsConnected") || e.PropertyName.Equals("CurrentSelectedModule")
                || e.PropertyName.Equals("IsFlashingBallast") || e.PropertyName.Equals("IsInDiscovery"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Execute may run without CanExecute; with no module selected, the rows' flags and the
            // device are left untouched.
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
            {
                foreach (InstallationDiscoveredBallastViewModel ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
                {
                    ballast.LampStatusFlashing = ballast.IsFlashingBallast = false;
                }
                // Called once after the loop, so it runs when every row's flashing flags are
                // already false.
                _ucDaliModuleType8ViewModel.NotifyIsFlashingBallast();
                // The group number is offset by 63 before it is sent; for example, an
                // IdentifyGroupValue of 1 sends 64, and 5 sends 68.
                CommandManager.GetInstance().SendIdentifyColourCmd(
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress,
                    _ucDaliModuleType8ViewModel.IdentifyGroupValue + 63,
                    _ucDaliModuleType8ViewModel.GlobalValueForGroup,
                    _ucDaliModuleType8ViewModel.GlobalColourValueForGroup);

            }
        }

        #endregion
    }
}
