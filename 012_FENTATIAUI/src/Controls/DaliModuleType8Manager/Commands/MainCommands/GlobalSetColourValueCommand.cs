/*
 * Sends one value and colour command to all devices on the selected module's network. Execute
 * first clears the flashing flags of every row in the ballast list. It then hands the module's
 * SinHigh, SinMed and SinLow, the network address, the fixed argument 80, GlobalValue and
 * GlobalColourValue to the shared CommandManager instance. CanExecute needs a selected module, a
 * connected controller and master DALI line, and no discovery in progress. The PropertyChanged
 * handler re-raises CanExecuteChanged when any of these or IsWorking changes.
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
    public class GlobalSetColourValueCommand : ICommand
    {
        #region Fields

        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// Taken from Application.Current when present, otherwise from the constructing thread, and
        /// used for every CanExecuteChanged raise.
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
        /// Returns false as soon as any condition fails; for example, IsInDiscovery being true
        /// disables the command even with a module selected.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return !(_ucDaliModuleType8ViewModel == null)
                && _ucDaliModuleType8ViewModel.CurrentSelectedModule != null
                && _ucDaliModuleType8ViewModel.IsControllerConnected
                && _ucDaliModuleType8ViewModel.MasterDaliIsConnected
                   && !_ucDaliModuleType8ViewModel.IsInDiscovery;
        }

        /// <summary>Initializes a new instance of the GlobalSetColourValueCommand class.</summary>
        public GlobalSetColourValueCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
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
        /// These names are the properties that CanExecute reads, plus IsWorking, so a change in any
        /// of them prompts bound controls to re-query.
        /// </summary>
        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This is used to manage Label Controls IsEnabled updating status.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("CurrentSelectedModule")
                || e.PropertyName.Equals("IsControllerConnected") || e.PropertyName.Equals("MasterDaliIsConnected") || e.PropertyName.Equals("IsInDiscovery"))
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
            // Execute can be called without CanExecute, so the module is checked again here before
            // its properties are read below.
            if(_ucDaliModuleType8ViewModel.CurrentSelectedModule == null)
            {
                return;
            }
            foreach(InstallationDiscoveredBallastViewModel ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
            {
                // The right-to-left assignment sets IsFlashingBallast to false and then copies
                // that false into LampStatusFlashing.
                ballast.LampStatusFlashing = ballast.IsFlashingBallast = false;
            }

            // The module's fields and its network address are read at send time, so a module
            // change between executions is picked up.
            CommandManager.GetInstance().SendAllDeviceColourCommand(
                _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
                _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
                _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress,
                80, _ucDaliModuleType8ViewModel.GlobalValue,
                _ucDaliModuleType8ViewModel.GlobalColourValue);
        }

        #endregion
    }
}
