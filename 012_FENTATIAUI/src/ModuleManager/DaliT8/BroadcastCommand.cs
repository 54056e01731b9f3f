/*
 * Command that is always executable and passes its parameter, cast to string, to the view model's
 * BroadcastCommandExecute; a non-string parameter throws.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.DaliT8
{
    public class BroadcastCommand : ICommand
    {
        private readonly DaliT8ViewModel _vm;
        public event EventHandler CanExecuteChanged;
        public BroadcastCommand(DaliT8ViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.BroadcastCommandExecute((string)parameter);
    }
}
