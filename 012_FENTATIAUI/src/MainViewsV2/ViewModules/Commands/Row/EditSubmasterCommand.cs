/*
 * Row command that opens the edit wizard for the row's submaster. It looks the element up by SMId
 * rather than by the row's own id. It is enabled only while the installation has neither live data
 * nor a task in progress. It re-raises CanExecuteChanged through its captured dispatcher whenever
 * the module list view model reports an IsLiveDataEnabled change. DeregisterEvents removes that
 * subscription.
 */
using System;
using FENTATIA.UI.Extensions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands.Row
{
    public class EditSubmasterCommand : ICommand
    {
        private readonly RowModuleViewModel _rowModuleViewModel;
        private readonly UcModuleViewModel _ucModuleViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_rowModuleViewModel == null) return false;

            // Depends on installation-wide state, so rows cannot differ in their enabled state.
            return !CurrInstallation.IsLiveDataEnabled && !CurrInstallation.IsTaskInProgress;
        }

        public EditSubmasterCommand(UcModuleViewModel ucModuleViewModel, RowModuleViewModel rowModuleViewModel)
        {

            // Falls back to the current thread's dispatcher when no WPF application is running.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _rowModuleViewModel = rowModuleViewModel;
            _ucModuleViewModel = ucModuleViewModel;
            _ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(UcModuleViewModel.IsLiveDataEnabled)))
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
            // Nothing opens when no element is found for the submaster id.
            var element = CurrInstallation[_rowModuleViewModel.SMId];
            if (element != null)
                WizardHelper.EditElement(element);
        }

        private CopyPasteHelper CopyManager
        {
            get { return CopyPasteHelper.GetInstance(); }
        }
    }
}
