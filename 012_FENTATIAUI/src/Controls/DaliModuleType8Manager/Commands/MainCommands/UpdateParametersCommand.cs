/*
 * Requests fresh ballast data for the checked rows of the selected module after a confirmation
 * dialog. Availability follows the selection count and both connection flags. It is re-queried
 * through the stored dispatcher when those properties or IsWorking change. Execute stores the
 * user's answer in OverwriteGroupValue, then sends one read-ballast-data request for each checked
 * row through the CommandManager singleton.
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
    public class UpdateParametersCommand : ICommand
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

            // Unlike the discovery commands, this needs NumberOfSelectedModule above zero rather
            // than a non-null CurrentSelectedModule. It does not look at IsInDiscovery.
            return _ucDaliModuleType8ViewModel.NumberOfSelectedModule > 0 &&
                   _ucDaliModuleType8ViewModel.IsControllerConnected &&
                   _ucDaliModuleType8ViewModel.MasterDaliIsConnected;
        }

        public UpdateParametersCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = (Application.Current != null) ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;

            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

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
            var result = ConfigurationModel.Instance.Dialog.ShowDialogInfo(Model.Common.Infos.ThisActionCouldTakeSeveralMinutes.Localize(), Model.Interfaces.DialogChoices.YesNoCancel);

            // A null result from the dialog skips both the flag update and every request.
            if (result.HasValue)
            {
                // True sets OverwriteGroupValue and false clears it, as in StartDiscoveryCommand.
                // The flag is set before any request goes out.
                if (result.Value == true)
                {
                    _ucDaliModuleType8ViewModel.OverwriteGroupValue = true;
                }
                else
                    _ucDaliModuleType8ViewModel.OverwriteGroupValue = false;

                // Only checked rows are read. Unchecked rows keep whatever data they already hold.
                foreach (var vm in _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.IsChecked))
                {
                    // Each call is a read request, not a write. A row is identified by its Index
                    // together with the module's Sin parts and network address, so two checked
                    // rows give two separate reads.
                    CommandManager.GetInstance().SendReadBallastDataSettingsTaskCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, vm.Index);
                }
            }
        }


    }
}
