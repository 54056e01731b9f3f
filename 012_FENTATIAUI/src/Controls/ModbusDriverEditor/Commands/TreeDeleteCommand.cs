/*
 * A command that deletes the selected node from the driver tree. It is enabled only for families
 * that can be removed, and it re-queries whenever SelectedTreeItem is reported as changed.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TreeDeleteCommand : ICommand
    {
        PanelDriverTree.UcPanelDriverTreeViewModel _vm;

        public TreeDeleteCommand(PanelDriverTree.UcPanelDriverTreeViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        void _viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedTreeItem")
            {
                if (CanExecuteChanged != null)
                {
                    CanExecuteChanged(this, new EventArgs());
                }
            }
        }

        public bool CanExecute(object parameter)
        {
            if (_vm.SelectedTreeItem != null)
            {
                DriverItemFamilies itemType = _vm.SelectedTreeItem.NodeType;
                // General and any family not listed here fall through to false, so those nodes
                // cannot be deleted.
                switch (itemType)
                {
                    case DriverItemFamilies.Configuration:
                    case DriverItemFamilies.Group:
                    case DriverItemFamilies.Variable:
                    case DriverItemFamilies.Trend:
                    case DriverItemFamilies.Bitfield:
                        return true;
                }
            }
            return false;
        }

        public void Execute(object parameter)
        {
            // The parameter is ignored; the node to delete is always the tree's current selection.
            if (_vm.SelectedTreeItem != null)
            {
                DeleteNodeData(_vm.SelectedTreeItem);
            }
        }

        private void DeleteNodeData(PanelDriverTree.TreeNodeViewModel selectedTreeNodeItem)
        {
            _vm.DeleteDriverElement(selectedTreeNodeItem);
        }
    }
}
