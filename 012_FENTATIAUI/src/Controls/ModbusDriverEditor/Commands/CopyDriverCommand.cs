/*
 * Copies the selected driver of the driver list view model. Unlike build, edit and delete, copying
 * is allowed for locked drivers too: CanExecute only needs a selected row. The check is re-queried
 * each time MeterDriverSelectedItem changes.
 */
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverList;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class CopyDriverCommand : ICommand
    {
        private UcDriverPanelListViewModel _vm;

        public CopyDriverCommand(UcDriverPanelListViewModel vm)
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
                return true;
            }
            return false;
        }

        public void Execute(object parameter)
        {
            // The selection is read when the command runs and is handed to the view model as the
            // row to copy.
            CopyDriverItem(_vm.MeterDriverSelectedItem);
        }

        private void CopyDriverItem(RowDriverViewModel driverSelectedItem)
        {
            _vm.CopyDriverItem(driverSelectedItem);
        }
    }
}
