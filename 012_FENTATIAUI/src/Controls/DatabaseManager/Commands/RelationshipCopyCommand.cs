/*
 * Duplicates the selected relationship row as a new user-defined row, registers it, selects it and
 * refreshes the editor view; it is enabled only while a relationship is selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class RelationshipCopyCommand : ICommand
    {
        private readonly UcRelationshipEditorViewModel _vm;

        public RelationshipCopyCommand(UcRelationshipEditorViewModel viewModel)
        {
            _vm = viewModel;
            _vm.PropertyChanged += OnVmPropertyChanged;
        }

        /// <summary>
        /// Any property change on the editor view model triggers a new query, which covers changes
        /// of SelectedRelationship.
        /// </summary>
        private void OnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _vm.SelectedRelationship != null;
        }

        public void Execute(object parameter)
        {
            var newRows = _vm.SelectedRelationship.GetCopy();
            // A row named X with label Y becomes a copy named X-cp with label Y - copy.
            newRows.Label = newRows.Label + " - copy";
            newRows.RelationshipName = newRows.RelationshipName + "-cp";
            // Marked user-defined so the delete command accepts the copy while it is unused.
            newRows.IsUserDefine = true;
            RelationshipsDataHolder.AddRelationshipRow(newRows);
            _vm.SelectedRelationship = newRows;
            _vm.RelationshipRowViewSource.Refresh();
            // Recomputed after the add so the used state includes the new row.
            RelationshipsDataHolder.SetUsedRelationships();
        }
    }
}
