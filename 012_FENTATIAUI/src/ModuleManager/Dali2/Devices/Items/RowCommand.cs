/*
 * Adapts a BaseRow to ICommand: CanExecute always returns true, and Execute casts the parameter to
 * string and passes it to ExecuteCommand.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items
{
    public class RowCommand : ICommand
    {
        public event EventHandler? CanExecuteChanged;

        public RowCommand(BaseRow vm)
        {
            _vm = vm;
        }
        private readonly BaseRow _vm;

        public bool CanExecute(object? parameter) => true;

        public void Execute(object? parameter)
        {
            _vm.ExecuteCommand((string)parameter);
        }
    }
}
