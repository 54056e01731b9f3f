/*
 * Deletes the driver selected in the driver list view model. The command is enabled only while a
 * row is selected and its DriverLock is false. It is re-queried whenever MeterDriverSelectedItem
 * changes, and on execution it forwards the selected row to the view model's DeleteDriverItem.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverList;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class DeleteDriverCommand : ICommand
    {
        private UcDriverPanelListViewModel _vm;

        public DeleteDriverCommand(UcDriverPanelListViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MeterDriverSelectedItem")
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            }
        }

        public bool CanExecute(object parameter)
        {
            if (_vm.MeterDriverSelectedItem != null)
            {
                if (!_vm.MeterDriverSelectedItem.DriverLock)
                {
                    return true;
                }
            }
            return false;
        }

        public void Execute(object parameter)
        {
            // A WPF command source never reaches this point for a locked driver, because
            // CanExecute returns false for it. A direct call to Execute does not repeat that
            // check.
            DeleteDriverItem(_vm.MeterDriverSelectedItem);
        }

        private void DeleteDriverItem(RowDriverViewModel driverSelectedItem)
        {
            _vm.DeleteDriverItem(driverSelectedItem);
        }
    }
}
