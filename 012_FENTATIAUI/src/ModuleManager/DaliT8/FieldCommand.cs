/*
 * Command that is always executable and hands its parameter, cast to string, to the field row's
 * CommandExecute; a non-string parameter throws.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.DaliT8
{
    public class FieldCommand : ICommand
    {
        private readonly FieldRow _vm;
        public event EventHandler CanExecuteChanged;
        public FieldCommand(FieldRow vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.CommandExecute((string)parameter);
    }
}
