/*
 * Lets the driver list view model build its selected driver. CanExecute allows it for any selected
 * row whose DriverLock is false, and Execute calls BuildDriverItem. CanExecuteChanged is re-raised
 * whenever MeterDriverSelectedItem changes, so the button follows the selection.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverList;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class BuildDriverCommand : ICommand
    {
        private UcDriverPanelListViewModel _vm;

        public BuildDriverCommand(UcDriverPanelListViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name is compared as a literal string, so renaming the view model
            // property silently stops these refreshes.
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
            _vm.BuildDriverItem();
        }
    }
}
