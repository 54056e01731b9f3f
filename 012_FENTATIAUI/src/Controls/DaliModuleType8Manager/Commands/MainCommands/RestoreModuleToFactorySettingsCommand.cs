/*
 * Wraps a factory-reset request for ballast rows as a WPF ICommand tied to the
 * UcDaliModuleType8ViewModel. The constructor subscribes to the view model's PropertyChanged. When
 * one of the watched properties changes, the handler raises CanExecuteChanged through the stored
 * dispatcher, so bound controls query CanExecute again. Execute sends one restore command for each
 * checked row through the shared CommandManager singleton, addressed to the currently selected
 * module.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Controller.Commands;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class RestoreModuleToFactorySettingsCommand : ICommand
    {
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// Set once in the constructor. It is the application dispatcher when a WPF Application
        /// exists, and otherwise the dispatcher of the thread that built the command.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel == null)
            {
                return false;
            }

            // Enabled only while at least one module is selected and both the controller and the
            // master DALI link report connected. For example, NumberOfSelectedModule 0 keeps the
            // command disabled whatever the connection flags say.
            return _ucDaliModuleType8ViewModel.NumberOfSelectedModule > 0 &&
                   _ucDaliModuleType8ViewModel.IsControllerConnected &&
                   _ucDaliModuleType8ViewModel.MasterDaliIsConnected;
        }

        public RestoreModuleToFactorySettingsCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = (Application.Current != null) ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;

            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Removes the subscription the constructor made. Until this is called, the view model's
        /// event holds a reference to this command and keeps calling its handler.
        /// </summary>
        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsWorking)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.NumberOfSelectedModule)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsControllerConnected)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.MasterDaliIsConnected)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Each checked row produces one command carrying the selected module's three Sin
            // parts, its network address and that row's NewSA. With no checked rows, nothing is
            // sent.
            foreach (var vm in _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.IsChecked))
            {
                CommandManager.GetInstance().SendRestoreFactorySettingsTaskCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, vm.NewSA);
            }
        }


    }
}
