/*
 * Hides or shows rows of the database manager's collection view by installing a predicate built
 * from the view model's filter text and published flag. Execute copies both filter values into
 * fields, and RowFilter reads those fields for each item. Edits to the view model's filter
 * properties therefore take effect only when Execute runs again. CanExecute needs a non-empty
 * ItemDbList, and the CollectionChanged handler hooked in the constructor re-raises
 * CanExecuteChanged whenever that list changes.
 */
using System;
using FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor;
using System.Linq;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class ApplyFiltersCommand : ICommand
    {
        private readonly UcDatabaseManagerViewModel _databaseManagerViewModel;
        private bool _filterIsPublished;
        private string _filterText = string.Empty;

        #region ICommand members  

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _databaseManagerViewModel != null
                   && _databaseManagerViewModel.ItemDbList.Any();
        }

        #endregion

        public ApplyFiltersCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
        {
            _databaseManagerViewModel = databaseManagerViewModel;
            _databaseManagerViewModel.ItemDbList.CollectionChanged += OnDbObjectListCollectionChanged;
        }

        private void OnDbObjectListCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            // The filter text is uppercased once here, and each field is uppercased in RowFilter,
            // which gives a case-insensitive contains test: "pump" becomes "PUMP" and matches a
            // Name of "Main Pump". A null text stays null and, like an empty string, switches the
            // text filter off.
            _filterText = _databaseManagerViewModel.FilterItemDbText == null
                ? null
                : _databaseManagerViewModel.FilterItemDbText.ToUpperInvariant();
            _filterIsPublished = _databaseManagerViewModel.FilterItemDbPublished;

            _databaseManagerViewModel.IsWorking = true;

            // Assigning a new Filter makes the collection view evaluate RowFilter against its
            // items. IsWorking is true only for the span of this assignment.
            _databaseManagerViewModel.DatabaseManagerViewSource.Filter = new Predicate<object>(RowFilter);

            _databaseManagerViewModel.IsWorking = false;
        }

        private bool RowFilter(object item)
        {
            if (!(item is RowViewModel rowItem))
                return false;

            var ciaFilter = false;
            var textFilter = false;

            var publishedFilterValue = false;
            var publishedFilterFlag = false;

            // With the published flag off, publication is ignored entirely; it does not require
            // unpublished rows.
            if (_filterIsPublished)
            {
                publishedFilterValue = rowItem.IsPublished;
                publishedFilterFlag = true;
            }

            if (!string.IsNullOrEmpty(_filterText))
            {
                var relationshipIsFound = false;

                // The selected relationship counts as a match only if a relationship with the same
                // name exists in the shared RelationshipsDataHolder list and that name contains
                // the filter text.
                if (rowItem.SelectedRelationshipRow != null)
                {
                    var selectedRelationship =
                        RelationshipsDataHolder.Relationships.FirstOrDefault(r =>
                           r.RelationshipName == rowItem.SelectedRelationshipRow.RelationshipName);
                    if (selectedRelationship != null)
                    {
                        relationshipIsFound = selectedRelationship.RelationshipName.ToUpperInvariant().Contains(_filterText);
                    }
                }

                // Null fields are skipped, and a single matching field is enough for the text
                // filter to pass.
                textFilter = (rowItem.Name != null && rowItem.Name.ToUpperInvariant().Contains(_filterText)) ||
                             (rowItem.LocationName != null && rowItem.LocationName.ToUpperInvariant().Contains(_filterText)) ||
                             (rowItem.SIN != null && rowItem.SIN.ToUpperInvariant().Contains(_filterText)) ||
                             (rowItem.PartNumber != null && rowItem.PartNumber.ToUpperInvariant().Contains(_filterText)) ||
                             relationshipIsFound;
                ciaFilter = true;
            }

            var iBlnResult = false;

            // Every active filter must pass. With both on, a published row whose fields don't
            // contain "PUMP" is hidden. With neither on, every RowViewModel is shown.
            if (!ciaFilter && !publishedFilterFlag)
            {
                iBlnResult = true;
            }
            else if (!ciaFilter && publishedFilterFlag)
            {
                iBlnResult = publishedFilterValue;
            }
            else if (ciaFilter && !publishedFilterFlag)
            {
                iBlnResult = textFilter;
            }
            else if (ciaFilter && publishedFilterFlag)
            {
                iBlnResult = publishedFilterValue && textFilter;
            }

            return iBlnResult;
        }
    }
}
