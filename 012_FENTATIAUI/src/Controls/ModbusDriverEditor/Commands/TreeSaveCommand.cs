/*
 * A command that saves the panel data of the selected tree node; it is always enabled.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TreeSaveCommand : ICommand
    {
        PanelDriverTree.UcPanelDriverTreeViewModel _vm;

        public TreeSaveCommand(PanelDriverTree.UcPanelDriverTreeViewModel vm)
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
            // SelectedTreeItem is passed on as it is, including null.
            _vm.SavePanelData(_vm.SelectedTreeItem);
        }
    }
}
