/*
 * Enables and starts the frame test for the driver that owns the selected tree node. The root
 * driver is found from the selected node, and the test is allowed only when that driver is
 * unlocked and its status is Built, AutoBuilt or Activated. CanExecute passes its result to
 * SetTabTestEnabling, so the view model's test tab follows each re-query, which happens on every
 * SelectedTreeItem change.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TreeTestFrameCommand : ICommand
    {
        private UcPanelDriverTreeViewModel _vm;

        public TreeTestFrameCommand(UcPanelDriverTreeViewModel vm)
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
            bool retVal = false;

            if(_vm.SelectedTreeItem != null)
            {
                // A null root, such as a node with no driver above it, leaves the result false.
                var driverItem = _vm.SelectedTreeItem.NodeData.GetAncestorRootNode();
                if (driverItem != null)
                {
                    if (!driverItem.IsLocked)
                    {
                        var statusCode = driverItem.DriverStatus;
                        // Check status code
                        if (statusCode == StatusCodeEnum.Built || statusCode == StatusCodeEnum.AutoBuilt || statusCode == StatusCodeEnum.Activated)
                        {
                            retVal = true;
                        }
                    }
                }                
            }

            _vm.SetTabTestEnabling(retVal);
            return retVal;
        }

        public void Execute(object parameter)
        {
            _vm.TestDriverItem();
        }
    }
}
