/*
 * Sends the address-setting command for the selected module to the controller. Execute sets
 * IsWindowLoaded on the view model. If a module is selected, it then calls
 * SetDaliModuleAddressCommand on the shared CommandManager with the module's three Sin bytes and
 * its network address. CanExecute requires only a selected module and a connected controller,
 * without the master DALI and discovery checks used by the other send commands. The
 * PropertyChanged handler re-raises CanExecuteChanged for those two properties and for IsWorking.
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
    public class SetModuleNetSettingsCommand : ICommand
    {
        #region Fields

        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// Set once in the constructor and used for every CanExecuteChanged raise.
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
        /// Requires only a selected module and a connected controller; MasterDaliIsConnected and
        /// IsInDiscovery are not tested.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return !(_ucDaliModuleType8ViewModel == null)
                && _ucDaliModuleType8ViewModel.CurrentSelectedModule != null
                && _ucDaliModuleType8ViewModel.IsControllerConnected;
        }

        /// <summary>Initializes a new instance of the SetModuleNetSettingsCommand class.</summary>
        public SetModuleNetSettingsCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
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
        /// The names tested match the two properties in CanExecute, plus IsWorking.
        /// </summary>
        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This is used to manage Label Controls IsEnabled updating status.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("CurrentSelectedModule")
                || e.PropertyName.Equals("IsControllerConnected"))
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
            // Set before the module check, so IsWindowLoaded becomes true even when no module is
            // selected and nothing is sent.
            _ucDaliModuleType8ViewModel.IsWindowLoaded = true;
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
            {
                // The last two arguments are the same on every call; only the module's Sin bytes
                // and network address vary.
                CommandManager.GetInstance().SetDaliModuleAddressCommand(
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, "", false);
            }
        }

        #endregion
    }
}
