/*
 * Routes every invocation, with the parameter cast to string, to the gear view model's
 * selected-item handler; a null link anywhere in the chain skips the call.
 */
using System.Windows.Input;
using System;

namespace FENTATIA.UI.ModuleManager.Dali2.GwCmds
{
    public class CommandSelectedGear : ICommand
    {
        private readonly GwCmdsViewModel _vm;
        public event EventHandler CanExecuteChanged;
        public CommandSelectedGear(GwCmdsViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm?.Vm?.GearVm?.CommandSelectedExecute((string)parameter);
    }
}
