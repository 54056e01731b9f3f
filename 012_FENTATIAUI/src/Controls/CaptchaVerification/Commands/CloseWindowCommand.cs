/*
 * Command that forwards execution to the view model's OnCloseWindow. It subscribes to the view
 * model's PropertyChanged with a handler that does nothing, so CanExecuteChanged is never raised,
 * and it stays enabled for any constructed instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.CaptchaVerification.Commands {
    public class CloseWindowCommand : ICommand {
        private readonly CaptchaVerificationViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public CloseWindowCommand(CaptchaVerificationViewModel vm) {
            _vm = vm;
            _vm.PropertyChanged += OnVmPropertyChanged;
        }

        private void OnVmPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Empty block
        }

        public bool CanExecute(object parameter) {
            if (_vm == null) {
                return false;
            }

            // Return everytime true since can be executed always
            return true;
        }

        public void Execute(object parameter) {
            _vm.OnCloseWindow();
        }
    }
}
