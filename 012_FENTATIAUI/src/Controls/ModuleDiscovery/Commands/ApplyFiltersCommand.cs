/*
 * Filters the discovery row view with a case-insensitive substring match over each row's Sin, part
 * number, location name and name. The command is enabled only while rows exist. A change to the
 * row collection raises CanExecuteChanged, so the enabled state follows the list. Execute takes an
 * uppercased copy of the filter text and installs RowFilter as the view's predicate. RowFilter
 * then runs against that copy.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModuleDiscovery.Commands
{
    public class ApplyFiltersCommand : ICommand
    {
        private readonly UcModuleDiscoveryViewModel _moduleDiscoveryViewModel;

        /// <summary>
        /// Uppercased copy of the filter text taken at Execute time. Changing the text alone does
        /// not re-filter until Execute runs again.
        /// </summary>
        private string _filterText = string.Empty;

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _moduleDiscoveryViewModel != null && _moduleDiscoveryViewModel.DiscoveredItems.Any();
        }

        public ApplyFiltersCommand(UcModuleDiscoveryViewModel moduleDiscoveryViewModel)
        {
            _moduleDiscoveryViewModel = moduleDiscoveryViewModel;
            // Re-evaluates CanExecute whenever rows are added or removed.
            _moduleDiscoveryViewModel.DiscoveredItems.CollectionChanged += OnBacnetObjectListCollectionChanged;
        }

        private void OnBacnetObjectListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, new EventArgs());
            }
        }

        public void Execute(object parameter)
        {
            _filterText = _moduleDiscoveryViewModel.FilterObjectText == null
                  ? null : _moduleDiscoveryViewModel.FilterObjectText.ToUpperInvariant();

            _moduleDiscoveryViewModel.IsWorking = true;
            // RowFilter becomes the view's filter predicate. Rows are accepted or hidden according
            // to its result.
            _moduleDiscoveryViewModel.DiscoveredItemsViewSource.Filter = new Predicate<object>(RowFilter);
            _moduleDiscoveryViewModel.IsWorking = false;
        }

        private bool RowFilter(object item)
        {
            DiscoveredItemViewModel discoveredItem = item as DiscoveredItemViewModel;
            // Items that are not discovered rows are always hidden.
            if (discoveredItem == null)
            {
                return false;
            }

            bool result = false;

            // Null or empty filter text shows every row.
            if (!string.IsNullOrEmpty(_filterText))
            {
                // A row matches if any one field contains the text. For example, filter "ab"
                // becomes "AB" and matches part number "xab-1". Sin is compared by its ToString
                // text without uppercasing.
                result = (discoveredItem.Sin != null && discoveredItem.Sin.ToString().Contains(_filterText))
                    || (discoveredItem.PartNumber != null && discoveredItem.PartNumber.ToUpperInvariant().Contains(_filterText))
                    || (discoveredItem.LocationName != null && discoveredItem.LocationName.ToUpperInvariant().Contains(_filterText))
                    || (discoveredItem.Name != null && discoveredItem.Name.ToUpperInvariant().Contains(_filterText));
            }
            else
            {
                result = true;
            }

            return result;
        }
    }
}
