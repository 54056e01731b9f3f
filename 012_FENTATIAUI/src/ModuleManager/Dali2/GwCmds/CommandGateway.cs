/*
 * Routes every invocation to the Dali2 view model's CmdExecute with the parameter cast to string,
 * and does nothing if either reference is null.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.Dali2.GwCmds
{
    public class CommandGateway : ICommand
    {
        private readonly GwCmdsViewModel _vm;
        public event EventHandler CanExecuteChanged;
        public CommandGateway(GwCmdsViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm?.Vm?.CmdExecute((string)parameter);
    }
}
