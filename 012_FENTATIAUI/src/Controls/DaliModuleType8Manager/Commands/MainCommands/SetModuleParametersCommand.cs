/*
 * Sends the edited parameter values of the checked ballast rows to the selected module, as a WPF
 * ICommand. A PropertyChanged handler raises CanExecuteChanged through the stored dispatcher when
 * the working, selection or connection properties change. CanExecute requires a selected module
 * and both connections. Execute issues one set-parameters command for each checked row through the
 * CommandManager singleton.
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
    public class SetModuleParametersCommand : ICommand
    {
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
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

            return _ucDaliModuleType8ViewModel.NumberOfSelectedModule > 0 &&
                   _ucDaliModuleType8ViewModel.IsControllerConnected &&
                   _ucDaliModuleType8ViewModel.MasterDaliIsConnected;
        }

        public SetModuleParametersCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            // Falls back to the constructing thread's dispatcher when no WPF Application is
            // running, so the command can still be built without one.
            _dispatcher = (Application.Current != null) ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;

            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Filters by property name so that unrelated view model changes don't cause a re-query. A
        /// matching change raises CanExecuteChanged through InvokeIfRequired at Normal priority.
        /// </summary>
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
            foreach (var vm in _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.IsChecked))
            {
                // The row's values go out as they are held, in this argument order, with no range
                // check here. Three checked rows mean three commands. Each pairs the module's Sin
                // parts and network address with that row's Index and its level, fade and Tc
                // settings.
                CommandManager.GetInstance().SendSetParametersTaskCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, vm.Index, vm.MinLevel, vm.MaxLevel, vm.PowerOnLevel, vm.SystemFailureLevel, vm.FadeTime, vm.FadeRate, vm.TcMin, vm.TcMax, vm.TcPowerOnLevel);
            }
        }


    }
}
