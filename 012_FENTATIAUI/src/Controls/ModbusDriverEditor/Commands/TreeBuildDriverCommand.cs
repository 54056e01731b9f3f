/*
 * Builds the driver shown in the driver tree. The button depends on the tree's first node, which
 * is treated as the driver itself. It is enabled when the tree has at least one node and that
 * node's DriverItem is not locked, and it is re-queried on each SelectedTreeItem change.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TreeBuildDriverCommand : ICommand
    {
        private UcPanelDriverTreeViewModel _vm;

        public TreeBuildDriverCommand(UcPanelDriverTreeViewModel vm)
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
            if (_vm.TreeListSource != null && _vm.TreeListSource.Any())
            {
                // The first node's NodeData must be a DriverItem; any other type makes this cast
                // throw.
                if (!((DriverItem)_vm.TreeListSource.First().NodeData).IsLocked)
                {
                    return true;
                }
            }
            return false;
        }

        public void Execute(object parameter)
        {
            _vm.BuildDriver();
        }
    }
}
