/*
 * Closes the controller password window by calling OnCloseWindow on its view model. The command
 * can execute whenever it has a view model and never raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ControllerPassword.Commands
{
    public class CloseWindowCommand : ICommand
    {
        private readonly ControllerPasswordViewModel _vm;
        public event EventHandler CanExecuteChanged;

        public CloseWindowCommand(ControllerPasswordViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += OnVmPropertyChanged;
        }

        /// <summary>
        /// The handler ignores every property change, so the enabled state of this command never
        /// changes.
        /// </summary>
        private void OnVmPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        { }

        public bool CanExecute(object parameter)
        {
            if (_vm == null)
                return false;
            return true;
        }
        public void Execute(object parameter)
        {
            _vm.OnCloseWindow();
        }
    }
}
