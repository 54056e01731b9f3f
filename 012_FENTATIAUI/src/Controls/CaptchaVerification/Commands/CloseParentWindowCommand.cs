/*
 * Command that closes the window hosting the captcha control by forwarding to the view model's
 * OnCloseParentWindow. CanExecute returns true for any constructed instance, because the
 * constructor already dereferences vm, and the empty property handler never raises
 * CanExecuteChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.CaptchaVerification.Commands {
    public class CloseParentWindowCommand : ICommand {
        private readonly CaptchaVerificationViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public CloseParentWindowCommand(CaptchaVerificationViewModel vm) {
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
            _vm.OnCloseParentWindow();
        }
    }
}
