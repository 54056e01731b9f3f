/*
 * Creates a new driver from the new-driver panel view model, using the selected driver type and
 * the entered Name. The button is always enabled, but Execute does nothing while no driver type is
 * selected.
 */
using System;
using System.Windows.Input;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverList;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelNewDriver;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class NewDriverCommand : ICommand
    {
        private UcPanelNewDriverViewModel _vm;

        public NewDriverCommand(UcPanelNewDriverViewModel vm)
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

            if (_vm.DriverTypeSelectedItem != null)
            {
                // The selected item's numeric Id is cast straight to DriverPatternType, so the
                // list's Ids must match the enum values.
                CreateNewDriverItem((DriverPatternType)_vm.DriverTypeSelectedItem.Id);
            }
        }

        private void CreateNewDriverItem(DriverPatternType driverCreationPattern)
        {
            _vm.CreateNewDriverItem(driverCreationPattern, _vm.Name);
        }
    }
}
