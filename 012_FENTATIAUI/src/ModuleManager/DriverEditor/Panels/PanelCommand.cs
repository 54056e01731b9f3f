/*
 * Forwards each command invocation to the owning PanelRowViewModel's PanelCmdExecute, casting the
 * parameter to string; CanExecute always returns true and CanExecuteChanged is never raised.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels
{
    public class PanelCommand : ICommand
    {
        private readonly PanelRowViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public PanelCommand(PanelRowViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _vm.PanelCmdExecute((string) parameter);
        }
    }
}
