/*
 * Clears the view model's current module context by calling Context.Reset. CanExecute needs a
 * selected item and blocks while live data is on or a task runs. The constructor's PropertyChanged
 * subscription makes selection and live-data changes re-raise CanExecuteChanged through the
 * dispatcher, and DeregisterEvents removes it.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
    public class MenuItemRemoveContextModulesCommand : ICommand
    {
        private readonly UcModuleViewModel _ucModuleViewModel;

        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_ucModuleViewModel == null) return false;

            if (CurrInstallation.IsLiveDataEnabled)
                return false;

            if (CurrInstallation.IsTaskInProgress)
                return false;

            // The selection only enables the command; Execute uses neither SelectedItem nor the
            // parameter.
            return _ucModuleViewModel.SelectedItem != null;
        }

        public MenuItemRemoveContextModulesCommand(UcModuleViewModel ucModuleViewModel)
        {
            // Application.Current is null outside a running WPF application, and then the
            // constructing thread's dispatcher is used.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucModuleViewModel = ucModuleViewModel;
            _ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_ucModuleViewModel.SelectedItem)) || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    // Raising CanExecuteChanged makes bound WPF controls call CanExecute again.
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
            _ucModuleViewModel.Context.Reset();
        }
    }
}
