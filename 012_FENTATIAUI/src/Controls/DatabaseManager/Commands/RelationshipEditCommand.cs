/*
 * Switches the relationship editor into edit mode by enabling editing, disabling the grid, hiding
 * the edit button and showing the save button.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class RelationshipEditCommand : ICommand
    {
        private readonly UcRelationshipEditorViewModel _vm;

        public RelationshipEditCommand(UcRelationshipEditorViewModel viewModel)
        {
            _vm = viewModel;
        }


        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // Always enabled; this command never raises CanExecuteChanged.
            return true;
        }

        public void Execute(object parameter)
        {
            _vm.EditEnabled = true;
            _vm.GridEnabled = false;
            _vm.BtnEditVisible = Visibility.Hidden;
            _vm.BtnSaveVisible = Visibility.Visible;
        }
    }
}
