/*
 * Deletes the selected relationship row after a Yes/No confirmation, but only when the row is
 * user-defined and not in use. Otherwise it shows information dialogs saying why the row was kept.
 */
using System;
using System.Windows.Input;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class RelationshipDeleteCommand : ICommand
    {
        private readonly UcRelationshipEditorViewModel _vm;
        public RelationshipDeleteCommand(UcRelationshipEditorViewModel viewModel)
        {
            _vm = viewModel;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // Always enabled and never raises CanExecuteChanged, so Execute itself guards against
            // a missing selection.
            return true;
        }

        public void Execute(object parameter)
        {
            if (_vm.SelectedRelationship == null) return;
            if (_vm.SelectedRelationship.IsUserDefine && !_vm.SelectedRelationship.IsUsed)
            {
                var conf = ConfigurationModel.DialogHelper.ShowDialogInfo(Keys.Windows.RelationshipEditor.ConfirmDelete, Model.Interfaces.DialogChoices.YesNo);
                // Only a true result deletes; any other answer leaves the row in place.
                if (conf == true)
                {
                    RelationshipsDataHolder.DeleteRelationshipRow(_vm.SelectedRelationship);
                    // The first remaining row becomes current and selected; if no rows remain,
                    // CurrentItem is null and so is the selection.
                    _vm.RelationshipRowViewSource.MoveCurrentToFirst();
                    _vm.SelectedRelationship = _vm.RelationshipRowViewSource.CurrentItem as RelationshipRowViewModel;
                    // Re-enables the grid, which the edit command disables.
                    _vm.GridEnabled = true;
                }
            }
            else
            {
                // A row that is both system-defined and in use gets both dialogs, one after the
                // other.
                if (!_vm.SelectedRelationship.IsUserDefine) { ConfigurationModel.DialogHelper.ShowDialogInfo(Keys.Windows.RelationshipEditor.DeleteSystem, Model.Interfaces.DialogChoices.OK); }
                if (_vm.SelectedRelationship.IsUsed ) { ConfigurationModel.DialogHelper.ShowDialogInfo(Keys.Windows.RelationshipEditor.DeleteUsed, Model.Interfaces.DialogChoices.OK); }
            }
        }

    }
}
