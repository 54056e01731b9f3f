/*
 * Filters the BACnet manager's view source using the manager's text, published and error filter
 * settings. Execute copies the current settings into fields, then installs RowFilter as the view's
 * filter predicate. Rows are judged against that snapshot until Execute runs again. The command is
 * enabled only while the manager's object list has entries, and it re-announces this whenever the
 * list changes.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.BacnetManager.Commands
{
    public class ApplyFiltersCommand : ICommand
    {
        #region private members
        private readonly BacnetManagerViewModel _bacnetManagerViewModel;
        private string _filterText = string.Empty;
        private bool _filterHasErrors;
        private bool _filterIsPublished;
        #endregion

        #region constructor

        public ApplyFiltersCommand(BacnetManagerViewModel bacnetManagerViewModel)
        {
            _bacnetManagerViewModel = bacnetManagerViewModel;
            // Subscribes so that CanExecute is re-queried when objects are added to or removed
            // from the list.
            _bacnetManagerViewModel.BacnetObjectList.CollectionChanged += OnBacnetObjectListCollectionChanged;
        }

        #endregion

        #region methods

        private void OnBacnetObjectListCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        #region interface ICommand

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _bacnetManagerViewModel != null && _bacnetManagerViewModel.BacnetObjectList.Any();
        }

        public void Execute(object parameter)
        {
            // The filter text is upper-cased once here, and RowFilter upper-cases each field,
            // which makes the match case-insensitive. A null filter text stays null and turns text
            // matching off.
            _filterText = _bacnetManagerViewModel.FilterBacnetObjectText?.ToUpperInvariant();
            _filterHasErrors = _bacnetManagerViewModel.FilterBacnetObjectErrors;
            _filterIsPublished = _bacnetManagerViewModel.FilterBacnetObjectPublished;

            // Flags the manager as busy while the filter predicate is assigned.
            _bacnetManagerViewModel.IsWorking = true;
            _bacnetManagerViewModel.BacnetManagerViewSource.Filter = RowFilter;
            _bacnetManagerViewModel.IsWorking = false;
        }

        private bool RowFilter(object item)
        {
            // Items of any other type are hidden.
            if (!(item is BacnetObjectViewModel ibacnetObjectVm))
                return false;

            bool filterIsPublishedResult = false;
            bool filterHasErrorsResult = false;
            bool filterTextResult = false;

            bool hasPublishedFilter = false;
            bool hasErrorFilter = false;

            bool hasTextFilter = false;

            if (_filterIsPublished)
            {
                filterIsPublishedResult = ibacnetObjectVm.IsPublished;
                hasPublishedFilter = true;
            }

            if (_filterHasErrors)
            {
                filterHasErrorsResult = ibacnetObjectVm.HasError;
                hasErrorFilter = true;
            }

            if (!string.IsNullOrEmpty(_filterText))
            {
                // Matches when the filter text appears anywhere in the name, location name, SIN,
                // object type enum name or part number. Null fields are skipped rather than
                // throwing.
                filterTextResult =
                    (ibacnetObjectVm.Name != null && ibacnetObjectVm.Name.ToUpperInvariant().Contains(_filterText)) ||
                    (ibacnetObjectVm.LocationName != null && ibacnetObjectVm.LocationName.ToUpperInvariant().Contains(_filterText)) ||
                    (ibacnetObjectVm.SIN != null && ibacnetObjectVm.SIN.ToUpperInvariant().Contains(_filterText)) ||
                    ibacnetObjectVm.ObjectType.ToString().ToUpperInvariant().Contains(_filterText) ||
                    (ibacnetObjectVm.PartNumber != null && ibacnetObjectVm.PartNumber.ToUpperInvariant().Contains(_filterText));
                hasTextFilter = true;
            }

            // Together the branches AND every active filter, and with no filter active every row
            // is shown. Example: the published filter is on and the text is "AHU", so a published
            // row named "ahu-1" is visible. If the error filter is also on and the row's HasError
            // is false, the row is hidden.
            bool itemVisible = false;
            if (!hasTextFilter && !hasPublishedFilter)        //!text / !published
                itemVisible = true;
            else if (!hasTextFilter& hasPublishedFilter)      //!text && published
                itemVisible = filterIsPublishedResult;
            else if (hasTextFilter && !hasPublishedFilter)    // text && !published
                itemVisible = filterTextResult;
            else if (hasTextFilter & hasPublishedFilter)      // text && published
                itemVisible = filterIsPublishedResult && filterTextResult;
            if (hasErrorFilter)
                itemVisible = itemVisible && filterHasErrorsResult;

            return itemVisible;
        }
        #endregion
    }
}
