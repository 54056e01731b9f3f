/*
 * Routes every invocation, with the parameter cast to string, to the device view model's
 * selected-item handler; a null link anywhere in the chain skips the call.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.Dali2.GwCmds
{
    public class CommandSelectedDevice : ICommand
    {
        private readonly GwCmdsViewModel _vm;
        public event EventHandler CanExecuteChanged;
        public CommandSelectedDevice(GwCmdsViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm?.Vm?.DeviceVm?.CommanSelectedExecute((string)parameter);
    }
}
