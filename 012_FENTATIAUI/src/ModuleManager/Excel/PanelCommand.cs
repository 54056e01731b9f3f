/*
 * Command that can always execute and forwards its parameter, cast to string, to the import view
 * model's PanelCmdExecute method.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.Excel
{
    public class PanelCommand : ICommand
    {
        private ExcelImportViewModel _vm;
        public event EventHandler CanExecuteChanged;
        public PanelCommand(ExcelImportViewModel vm) {
            _vm = vm;
        }

        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            // A parameter that is not a string throws InvalidCastException; null passes through as
            // null.
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
