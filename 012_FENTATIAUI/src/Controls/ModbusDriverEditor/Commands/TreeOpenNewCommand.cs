/*
 * A command that opens the new-item view for a child family. Whether a parameter code is allowed
 * depends on the family of the selected node, and the command re-queries on SelectedTreeItem
 * changes.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TreeOpenNewCommand : ICommand
    {
        PanelDriverTree.UcPanelDriverTreeViewModel _vm;

        public TreeOpenNewCommand(PanelDriverTree.UcPanelDriverTreeViewModel vm)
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
                // Allowed codes per selected family: General 1; Configuration 1, 2, 4; Group 1, 2,
                // 3; Trend 1, 4; Variable 1, 2, 3; Bitfield 1, 2, 3. For example, with a Trend
                // selected, code 4 is allowed and code 2 is not.
                int strParam = Convert.ToInt32(parameter);
                switch (_vm.SelectedTreeItem.NodeType)
                {
                    case DriverItemFamilies.General:
                        if (strParam == 1)
                            return true;
                        break;
                    case DriverItemFamilies.Configuration:
                        if ((strParam == 1) || (strParam == 2) || (strParam == 4))
                            return true;
                        break;
                    case DriverItemFamilies.Group:
                        if ((strParam == 1) || (strParam == 2) || (strParam == 3))
                            return true;
                        break;
                    case DriverItemFamilies.Trend:
                        if ((strParam == 1) || (strParam == 4))
                            return true;
                        break;
                    case DriverItemFamilies.Variable:
                        if ((strParam == 1) || (strParam == 2) || (strParam == 3))
                            return true;
                        break;
                    case DriverItemFamilies.Bitfield:
                        if ((strParam == 1) || (strParam == 2) || (strParam == 3))
                            return true;
                        break;

                }
            }
            return false;
        }

        public void Execute(object parameter)
        {
            // The integer is cast straight to DriverItemFamilies. The codes checked in CanExecute
            // are therefore read as that enum's underlying values.
            int strParam = Convert.ToInt32(parameter);
            _vm.UpdateTreeNewVisibility((DriverItemFamilies)strParam);
        }
    }
}
