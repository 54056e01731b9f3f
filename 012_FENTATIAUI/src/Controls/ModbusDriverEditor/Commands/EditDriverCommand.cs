/*
 * Opens the selected driver of the driver list view model for editing. CanExecute needs a selected
 * row whose DriverLock is false, and the check is refreshed on every MeterDriverSelectedItem
 * change.
 */
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverList;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class EditDriverCommand : ICommand
    {
        private UcDriverPanelListViewModel _vm;

        public EditDriverCommand(UcDriverPanelListViewModel vm)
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
                    return true;
            }
            return false;
        }

        public void Execute(object parameter)
        {
            // Unlike copy and delete, no row is passed here: EditDriverItem is called with no
            // argument.
            EditDriverItem();
        }

        private void EditDriverItem()
        {
            _vm.EditDriverItem();
        }
    }
}
