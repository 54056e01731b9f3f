/*
 * A command that opens the copy view for the selected tree node. The integer parameter must match
 * the selected node's family, and the command re-queries on SelectedTreeItem changes.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TreeOpenCopyCommand : ICommand
    {
        PanelDriverTree.UcPanelDriverTreeViewModel _vm;

        public TreeOpenCopyCommand(PanelDriverTree.UcPanelDriverTreeViewModel vm)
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
                // Pairs are: 1 with Configuration, 2 with Group, 3 with Trend. For example, a
                // selected Group with parameter 2 gives true, while parameter 1 gives false. Any
                // other family is never copyable.
                int strParam = Convert.ToInt32(parameter);
                switch (_vm.SelectedTreeItem.NodeType)
                {
                    case DriverItemFamilies.Configuration:
                        if (strParam == 1)
                            return true;
                        break;
                    case DriverItemFamilies.Group:
                        if (strParam == 2)
                            return true;
                        break;
                    case DriverItemFamilies.Trend:
                        if (strParam == 3)
                            return true;
                        break;

                }
            }
            return false;
        }

        public void Execute(object parameter)
        {
            // The code is passed on as a plain integer, without checking it again against the
            // selection.
            int strParam = Convert.ToInt32(parameter);
            _vm.UpdateTreeCopyVisibility(strParam);
        }
    }
}
