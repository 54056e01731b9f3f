/*
 * Removes password protection from a controller by calling OnRemovePasswordProtection on its view
 * model. Changes to the view-model properties listed in the handler raise CanExecuteChanged
 * through the captured dispatcher so the bound button is checked again.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ControllerPassword.Commands
{
    public class RemovePasswordProtectionCommand : ICommand
    {
        private readonly ControllerPasswordViewModel _vm;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        public event EventHandler CanExecuteChanged;

        public RemovePasswordProtectionCommand(ControllerPasswordViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += OnVmPropertyChanged;
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
        }

        private void OnVmPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these property names cause a new query; a property that CanExecute reads but
            // that is missing from this list would leave the button state stale.
            if (e.PropertyName.Equals("Password") ||
                e.PropertyName.Equals("ConfirmPassword") ||
                e.PropertyName.Equals("OldPassword") ||
                e.PropertyName.Equals("EnableProtectionConfigurationReading") ||
                e.PropertyName.Equals("EnableProtectionConfigurationWriting") ||
                e.PropertyName.Equals("EnableProtectionControllerCommands") ||
                e.PropertyName.Equals("CurrentControllerProtectionFlag"))
            {
                _dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        public bool CanExecute(object parameter)
        {
            if (_vm == null)
                return false;

            // All six conditions must hold: for example, Password "a", ConfirmPassword "a", an
            // empty OldPassword, GetProtectionInt returning 0 and a protection flag of 3 give
            // true, while a protection flag of 0 or a mismatched confirmation gives false.
            return !String.IsNullOrEmpty(_vm.Password) && !String.IsNullOrEmpty(_vm.ConfirmPassword)
                   && _vm.Password == _vm.ConfirmPassword && String.IsNullOrEmpty(_vm.OldPassword)
                   && _vm.GetProtectionInt() == 0 && _vm.CurrentControllerProtectionFlag != 0;
        }
        public void Execute(object parameter)
        {
            _vm.OnRemovePasswordProtection();
        }
    }
}
