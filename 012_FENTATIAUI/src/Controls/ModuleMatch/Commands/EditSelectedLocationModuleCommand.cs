/*
 * Opens the element editor for one tree row and, when the edited element is a module, announces
 * the update on the global event service; the command is bound to a single row view model rather
 * than to the module-match view model.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.ModuleDiscovery.Events;
using FENTATIA.UI.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Interfaces;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    public class EditSelectedLocationModuleCommand : ICommand
    {
        private readonly LocationsModulesViewModel _locationsModulesViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;
        protected System.Windows.Threading.Dispatcher Dispatcher { get { return _dispatcher; } }

        public EditSelectedLocationModuleCommand(LocationsModulesViewModel locationsModulesViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _locationsModulesViewModel = locationsModulesViewModel;
            // Listens to the row's own PropertyChanged, but CanExecute reads none of those
            // properties, so a raised event never changes its answer.
            _locationsModulesViewModel.PropertyChanged += _moduleDiscoveryViewModel_PropertyChanged;
        }

        void _moduleDiscoveryViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedLocationsModulesItem"))
                Dispatcher.InvokeIfRequired(() => { if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs()); }, DispatcherPriority.Normal);
        }

        public bool CanExecute(object parameter)
        {
            if (_locationsModulesViewModel == null)
                return false;

            // The command is enabled for every row, whatever its element type.
            return true;
        }

        public void Execute(object parameter)
        {
            // The element is looked up by the row's Id and handed to the editor; only the editor's
            // return value is checked below.
            var element = WizardHelper.EditElement(CurrInstallation[_locationsModulesViewModel.Id]);
            if (element is IModule)
            {
                // Non-module results publish nothing.
                FactoryEventService.GetEventService().Publish(new UpdateDiscoveredItemAfterDropEventModel(element as IModule, null));
            }
        }

        /// <summary>
        /// Resolved on each access, so Execute always uses the current installation instance.
        /// </summary>
        private Installation CurrInstallation { get { return Installation.GetInstance(); } }
    }
}
