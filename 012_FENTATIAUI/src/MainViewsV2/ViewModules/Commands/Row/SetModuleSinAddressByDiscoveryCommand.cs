/*
 * Row command that starts matching a module against submasters found by module discovery, leading
 * to its address being set. It is disabled while the row is in live mode, and re-raises
 * CanExecuteChanged through the captured dispatcher when IsInLive changes. Execute checks the
 * connection first and warns if there is none. With a connection, it opens the matching window
 * with the discovered submasters and the installed module. If no discovery results exist yet, it
 * shows an error telling the user that a discovery is needed.
 */
using FENTATIA.UI.Extensions;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Windows.ModuleDiscoveryMatch;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands.Row
{
    public class SetModuleSinAddressByDiscoveryCommand : ICommand
    {
        private readonly RowModuleViewModel _rowModuleViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_rowModuleViewModel == null) return false;

            // Unlike the edit commands, this reads the row's own live flag, so rows can differ.
            return !_rowModuleViewModel.IsInLive;
        }

        public SetModuleSinAddressByDiscoveryCommand(RowModuleViewModel rowModuleViewModel)
        {

            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _rowModuleViewModel = rowModuleViewModel;
            _rowModuleViewModel.PropertyChanged += _rowModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _rowModuleViewModel.PropertyChanged -= _rowModuleViewModel_PropertyChanged;
        }

        private void _rowModuleViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(RowModuleViewModel.IsInLive)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
            }
        }
        private static Installation CurrInstallation => Installation.GetInstance();

        public void Execute(object parameter)
        {
            // Needs an open connection.
            if (CurrInstallation.CommunicationManager.IsConnected)
            {
                // The cast yields null when the element is missing or not a module, and that null
                // goes to the match window as is.
                var module = CurrInstallation.GetInstalled(_rowModuleViewModel.Id) as FENTATIA.Model.Interfaces.IModule;

                // Results come from the shared discovery task, so they reflect the last discovery
                // run, not one started here.
                var moduleDiscoveryTask = TasksHolder.Instance.ModulesDiscovery;

                // An empty result list means discovery has not found submasters, which leads to
                // the error dialog instead of the window.
                if (moduleDiscoveryTask.FoundSubmasters.Any())
                {
                    var matchingWindow = new ModuleDiscoveryMatchWindow();
                    matchingWindow.ShowAndMatch(moduleDiscoveryTask.FoundSubmasters, module);
                }
                else
                {
                    ConfigurationModel.Instance.Dialog.ShowDialogError(Keys.Controller.UserMessages.Errors.ModuleDiscoveryNeeded);
                }

            }
            else
            {
                ConfigurationModel.Instance.Dialog.ShowDialogWarning(Keys.Controller.UserMessages.Warnings.NotConnected);
            }


        }
    }
}
