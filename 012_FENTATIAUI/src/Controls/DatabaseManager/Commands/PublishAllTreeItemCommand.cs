/*
 * Publishes every leaf under the currently selected tree item to both event and history, then
 * refreshes that item's published state. Enablement follows the shared pattern of a non-empty
 * ItemDbList and IsWorking false. It is queried again on view source collection changes and,
 * through the dispatcher, on IsWorking changes.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class PublishAllTreeItemCommand : ICommand
    {
        private readonly UcDatabaseManagerViewModel _databaseManagerViewModel;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        public bool CanExecute(object parameter)
        {
            if (_databaseManagerViewModel == null)
            {
                return false;
            }

            if (!_databaseManagerViewModel.ItemDbList.Any())
            {
                return false;
            }

            return !_databaseManagerViewModel.IsWorking;
        }

        public PublishAllTreeItemCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
        {
            // Takes the application dispatcher if one exists, else the dispatcher of the
            // constructing thread; IsWorking notifications are marshalled onto it.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _databaseManagerViewModel = databaseManagerViewModel;
            _databaseManagerViewModel.DatabaseManagerViewSource.CollectionChanged += OnItemDbListCollectionChanged;
            _databaseManagerViewModel.PropertyChanged += _databaseManagerViewModel_PropertyChanged;
        }

        private void _databaseManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(UcDatabaseManagerViewModel.IsWorking)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
            }
        }

        private void OnItemDbListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            // Execute does nothing when SelectedItemDbViewModel is not set; CanExecute only checks
            // the item list and IsWorking.
            var selectedItemDb = _databaseManagerViewModel.SelectedItemDbViewModel;
            if (selectedItemDb == null) return;

            // Every leaf of the selected item is set, whether or not it was already published;
            // nothing is ever cleared.
            foreach (var itemDbViewModel in selectedItemDb.Leafs)
            {
                itemDbViewModel.IsInEvent = itemDbViewModel.IsInHistory = true;
            }

            // Called once after the loop, so the selected item is refreshed after all its leaves
            // have changed rather than once per leaf.
            selectedItemDb.RefreshIsPublished();
        }
    }
}
