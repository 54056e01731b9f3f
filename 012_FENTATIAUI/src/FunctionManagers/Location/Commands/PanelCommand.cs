/*
 * Routes button commands to a LocationViewModel. Execute is allowed whenever a view model was
 * supplied, and it forwards the command name to PanelCmdExecute.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.Location.Commands
{
    public class PanelCommand : ICommand
    {
        private LocationViewModel _vm;
        public event EventHandler CanExecuteChanged;

        public PanelCommand(LocationViewModel vm)
        {
            _vm = vm;
        }
        public bool CanExecute(object parameter)
        {
            return _vm != null;
        }

        public void Execute(object parameter)
        {
            // The parameter must be a string or null.
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
