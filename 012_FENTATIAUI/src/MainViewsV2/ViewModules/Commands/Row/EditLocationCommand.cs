/*
 * Opens the edit wizard for the location of one module row. Execute looks up the row's LocationId
 * in the Installation singleton and passes the result to WizardHelper.EditElement, doing nothing
 * when the lookup returns null. CanExecute needs a row view model and no live data or running
 * task, and does not depend on the selection. The handler on the module view model therefore
 * reacts only to IsLiveDataEnabled, raising CanExecuteChanged through the dispatcher until
 * DeregisterEvents.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Wizards;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands.Row
{
    public class EditLocationCommand : ICommand
    {
        /// <summary>
        /// Source of LocationId; a null row disables the command.
        /// </summary>
        private readonly RowModuleViewModel _rowModuleViewModel;
        private readonly UcModuleViewModel _ucModuleViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        private CopyPasteHelper CopyManager => CopyPasteHelper.GetInstance();

        public bool CanExecute(object parameter)
        {
            if (_rowModuleViewModel == null) return false;
            return !CurrInstallation.IsLiveDataEnabled && !CurrInstallation.IsTaskInProgress;
        }

        public EditLocationCommand(UcModuleViewModel ucModuleViewModel, RowModuleViewModel rowModuleViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _rowModuleViewModel = rowModuleViewModel;
            _ucModuleViewModel = ucModuleViewModel;
            // The subscription is on the module view model, even though Execute uses only the row.
            _ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                });
            }
        }

        private static Installation CurrInstallation => Installation.GetInstance();

        public void Execute(object parameter)
        {
            // The indexer result is passed on without a type check, so any element found under
            // LocationId is edited.
            var location = CurrInstallation[_rowModuleViewModel.LocationId];
            if (location != null)
            {
                WizardHelper.EditElement(location);
            }
            return;
        }
    }
}
