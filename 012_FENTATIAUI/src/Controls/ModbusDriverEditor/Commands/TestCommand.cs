/*
 * A command that switches which editor panel is visible, based on an integer code passed as the
 * command parameter. It is always enabled.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TestCommand : ICommand
    {
        UcModbusDriverEditorViewModel _vm;

        public TestCommand(UcModbusDriverEditorViewModel vm)
        {
            _vm = vm;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Convert.ToInt32 turns null into 0, and a numeric string such as "3" into 3; a
            // non-numeric string throws FormatException.
            int strParam = Convert.ToInt32(parameter);
            SetVisibility(strParam);
        }

        private void SetVisibility(int id)
        {
            // Code 1 shows only the driver list. Any code above 1 shows the master grid together
            // with the panel matching that code: 2 general, 3 config, 4 group, 5 trend, 6
            // variable. For example, 4 shows the grid and the group panel and collapses the rest.
            // Code 7 shows only the grid, and 0 or a negative code collapses everything.
            _vm.PnlDriverListVisibility = (id == 1) ? Visibility.Visible : Visibility.Collapsed;
            _vm.GridMasterVisibility = (id > 1) ? Visibility.Visible : Visibility.Collapsed;
            _vm.PnlGeneralVisibility = (id == 2) ? Visibility.Visible : Visibility.Collapsed;
            _vm.PnlConfigVisibility = (id == 3) ? Visibility.Visible : Visibility.Collapsed;
            _vm.PnlGroupVisibility = (id == 4) ? Visibility.Visible : Visibility.Collapsed;
            _vm.PnlTrendVisibility = (id == 5) ? Visibility.Visible : Visibility.Collapsed;
            _vm.PnlVariableVisibility = (id == 6) ? Visibility.Visible : Visibility.Collapsed;
        }

    }
}
