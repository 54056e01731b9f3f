/*
 * An ICommand that clears the event and history flags on every leaf of the item currently selected
 * in the database manager, then refreshes that item's published state. Its enabled state depends
 * only on the list being non-empty and the view model not working. CanExecuteChanged is re-raised
 * on view source collection changes and on IsWorking changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class UnPublishAllTreeItemCommand : ICommand
    {
        private readonly UcDatabaseManagerViewModel _databaseManagerViewModel;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        public bool CanExecute(object parameter)
        {
            if (_databaseManagerViewModel == null) return false;

            if (!_databaseManagerViewModel.ItemDbList.Any()) return false;

            return !_databaseManagerViewModel.IsWorking;
        }

        public UnPublishAllTreeItemCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
        {
            // When Application.Current is null, the current thread's dispatcher is used instead.
            Dispatcher = (Application.Current != null) ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _databaseManagerViewModel = databaseManagerViewModel;
            // The view model is dereferenced here, so it must not be null. The subscription is on
            // the view source, not on ItemDbList.
            _databaseManagerViewModel.DatabaseManagerViewSource.CollectionChanged += OnItemDbListCollectionChanged;
            _databaseManagerViewModel.PropertyChanged += _databaseManagerViewModel_PropertyChanged;
        }

        private void _databaseManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
            {
                // Raised through the dispatcher at Normal priority so listeners run on its thread.
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        private void OnItemDbListCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // This raise is synchronous, on the thread that changed the collection.
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            var selectedItemDb = _databaseManagerViewModel.SelectedItemDbViewModel;
            // CanExecute does not check the selection, so the command can be enabled with nothing
            // selected and then does nothing here.
            if (selectedItemDb == null) return;
            foreach (var leaf in selectedItemDb.Leafs)
            {
                // IsInHistory is set to false, then IsInEvent takes that same value.
                leaf.IsInEvent = leaf.IsInHistory = false;
            }

            // Only the selected item is refreshed, after all of its leaves are cleared.
            selectedItemDb.RefreshIsPublished();
        }
    }
}
