/*
 * Forwards every command invocation, always executable, to the group view model's panel handler,
 * with the parameter cast to string.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.Dali2.Groups
{
    public class GroupCommand : ICommand
    {
        private readonly GroupViewModel _vm;
        public event EventHandler CanExecuteChanged;
        public GroupCommand(GroupViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.PanelCmdExecute((string)parameter);
    }
}
