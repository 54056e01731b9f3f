/*
 * Forwards a view command to the view model's PanelCmdExecute, casting the parameter to string; it
 * can execute whenever a view model was supplied.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.PanelEditors.Global {
    public class PanelCommand : ICommand {
        private GlobalPanelBaseViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public PanelCommand(GlobalPanelBaseViewModel vm) {
            _vm = vm;
        }

        public bool CanExecute(object parameter) {
            return _vm != null;
        }

        public void Execute(object parameter) {
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
