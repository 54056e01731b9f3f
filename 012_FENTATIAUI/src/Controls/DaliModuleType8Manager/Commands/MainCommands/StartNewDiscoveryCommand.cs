/*
 * Starts a new discovery on the selected module, first asking whether existing links should be
 * recovered. It follows StartDiscoveryCommand in its availability rules and in raising
 * CanExecuteChanged through the dispatcher. Execute also clears each row's IsLinked flag and marks
 * the run with IsNewDiscovery. On a false answer it also sets IsNewDiscoveryWithInit. It always
 * sets OverwriteGroupValue before sending the start-new-discovery command through the
 * CommandManager singleton.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using static FENTATIA.Localization.Keys.Dali.UserMessages.Questions;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Controller.Commands;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Controls.DaliModuleType8Manager;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class StartNewDiscoveryCommand : ICommand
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

            // Same gate as StartDiscoveryCommand: a module must be selected, both links must be
            // connected, and no discovery may be running.
            return _ucDaliModuleType8ViewModel.CurrentSelectedModule != null &&
                   _ucDaliModuleType8ViewModel.IsControllerConnected &&
            _ucDaliModuleType8ViewModel.MasterDaliIsConnected &&
            !_ucDaliModuleType8ViewModel.IsInDiscovery;
        }

        public StartNewDiscoveryCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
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
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.CurrentSelectedModule)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.MasterDaliIsConnected)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsControllerConnected)) ||
                e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsInDiscovery)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule == null)
            {
                return;
            }

            var result = ConfigurationModel.Instance.Dialog.ShowDialogInfo((string)Discovery.TryToRecoverExistingLinks, Model.Interfaces.DialogChoices.YesNoCancel);

            // Any non-null answer goes ahead, and a null answer does nothing. The answer matters
            // again only further down, where false also requests initialization.
            if (result.HasValue)
            {
                _ucDaliModuleType8ViewModel.InitDataForDiscovery();

                // The rows flagged IsBallastExceed are snapshotted with ToList before removal, so
                // the collection isn't modified while it is being enumerated.
                foreach (var ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.IsBallastExceed).ToList())
                {
                    _ucDaliModuleType8ViewModel.InstallationBallastSource.Remove(ballast);
                }

                foreach (var ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
                {
                    // Unlike StartDiscoveryCommand, the link flag is cleared as well, so every
                    // remaining row starts the new run unlinked and unmatched.
                    ballast.IsLinked = false;
                    ballast.IsMatched = false;
                    ballast.SetBallastOk();
                }

                _ucDaliModuleType8ViewModel.ManageProgressBar(1, 0, 65);
                _ucDaliModuleType8ViewModel.IsNewDiscovery = true;
                // A false answer sets IsNewDiscoveryWithInit, and a true answer leaves it at its
                // current value. StopDiscoveryCommand sets it back to false. Example: answering
                // false gives IsNewDiscovery true, IsNewDiscoveryWithInit true and
                // OverwriteGroupValue true.
                if (result == false)
                    _ucDaliModuleType8ViewModel.IsNewDiscoveryWithInit = true;
                // Set to true whatever the answer. In StartDiscoveryCommand, by contrast, the
                // answer chooses this value.
                _ucDaliModuleType8ViewModel.OverwriteGroupValue = true;
                CommandManager.GetInstance().SendStartNewDiscoveryTaskCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress);
            }
        }


    }
}
