/*
 * Starts a discovery run on the selected module after the user confirms. CanExecute requires a
 * selected module, both connections, and no discovery already in progress. The PropertyChanged
 * handler raises CanExecuteChanged through the stored dispatcher when one of those properties or
 * IsWorking changes. Execute stores the user's answer in OverwriteGroupValue, prepares the ballast
 * rows, sets the progress bar, and then sends the start-discovery command through the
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
    public class StartDiscoveryCommand : ICommand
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

            // Disabled while IsInDiscovery is set. StopDiscoveryCommand is where that flag is
            // cleared.
            return _ucDaliModuleType8ViewModel.CurrentSelectedModule != null &&
                   _ucDaliModuleType8ViewModel.IsControllerConnected &&
            _ucDaliModuleType8ViewModel.MasterDaliIsConnected &&
            !_ucDaliModuleType8ViewModel.IsInDiscovery;
        }

        public StartDiscoveryCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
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

            // ShowDialogInfo returns a nullable bool. A null answer skips every step below, so no
            // row is reset and no command is sent.
            var result = ConfigurationModel.Instance.Dialog.ShowDialogInfo(Model.Common.Infos.ThisActionCouldTakeSeveralMinutes.Localize(), Model.Interfaces.DialogChoices.YesNoCancel);
            
            if (result.HasValue)
            {
                // The answer decides whether group values get overwritten: true sets
                // OverwriteGroupValue and false clears it.
                if (result.Value == true)
                {
                    _ucDaliModuleType8ViewModel.OverwriteGroupValue = true;
                }
                else
                    _ucDaliModuleType8ViewModel.OverwriteGroupValue = false;
                _ucDaliModuleType8ViewModel.InitDataForDiscovery();

                // ToList first takes a snapshot of the rows flagged IsBallastExceed. That way the
                // removals below don't change the collection while it is being enumerated.
                foreach (var ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.IsBallastExceed).ToList())
                {
                    _ucDaliModuleType8ViewModel.InstallationBallastSource.Remove(ballast);
                }

                // Each remaining row has its match flag cleared and its status set back to OK. No
                // row carries a match or status from an earlier run into this one.
                foreach (var ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
                {
                    ballast.IsMatched = false;
                    ballast.SetBallastOk();
                }

                _ucDaliModuleType8ViewModel.ManageProgressBar(1, 0, 65);

                // The request carries only the module's three Sin parts and its network address.
                // The rows play no part in what is sent.
                CommandManager.GetInstance().SendStartDiscoveryTaskCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress);
            }
        }


    }
}
