/*
 * Leaves edit mode in the relationship editor by reversing the four settings of the edit command:
 * editing off, grid on, edit button visible, save button hidden.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class RelationshipSaveCommand : ICommand
    {
        private readonly UcRelationshipEditorViewModel _vm;
        
        public RelationshipSaveCommand(UcRelationshipEditorViewModel viewModel)
        {
            _vm = viewModel;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Only UI state changes here; this command writes no relationship data.
            _vm.EditEnabled = false;
            _vm.GridEnabled = true;
            _vm.BtnEditVisible = Visibility.Visible;
            _vm.BtnSaveVisible = Visibility.Hidden;
        }
    }
}
