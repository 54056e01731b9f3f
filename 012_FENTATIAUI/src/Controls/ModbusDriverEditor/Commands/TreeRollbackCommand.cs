/*
 * Rolls back the driver that owns the selected tree node. The command is re-queried on each
 * SelectedTreeItem change. It is enabled only when a node is selected and the root driver found
 * from it has status Archived, and Execute calls RollbackDriverItem.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TreeRollbackCommand : ICommand
    {
        private UcPanelDriverTreeViewModel _vm;

        public TreeRollbackCommand(UcPanelDriverTreeViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedTreeItem")
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            }
        }

        public bool CanExecute(object parameter)
        {
            if(_vm.SelectedTreeItem != null)
            {
                // A null root leaves the button disabled.
                var driverItem = _vm.SelectedTreeItem.NodeData.GetAncestorRootNode();
                if (driverItem != null)
                {
                    // Unlike building and testing, the lock state is not checked, so a locked
                    // Archived driver still enables rollback.
                    if (driverItem.DriverStatus == StatusCodeEnum.Archived)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public void Execute(object parameter)
        {
            _vm.RollbackDriverItem();
        }
    }
}
