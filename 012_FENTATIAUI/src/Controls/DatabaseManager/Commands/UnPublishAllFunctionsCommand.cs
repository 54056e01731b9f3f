/*
 * An ICommand that clears the event and history flags on each function node in the database
 * manager's item list, then has each provider item refresh its published state. It is enabled only
 * when the list has items and the view model is not working. CanExecuteChanged is re-raised when
 * the view source collection changes or when IsWorking changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;
using FENTATIA.ObjectModel;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class UnPublishAllFunctionsCommand : ICommand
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

        public UnPublishAllFunctionsCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
        {
            // When no WPF Application exists, the command falls back to the current thread's
            // dispatcher.
            Dispatcher = (Application.Current != null) ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _databaseManagerViewModel = databaseManagerViewModel;
            // The command listens on DatabaseManagerViewSource even though CanExecute reads
            // ItemDbList. The constructor dereferences the view model, so it must not be null.
            _databaseManagerViewModel.DatabaseManagerViewSource.CollectionChanged += OnItemDbListChanged;
            _databaseManagerViewModel.PropertyChanged += _databaseManagerViewModel_PropertyChanged;
        }

        private void _databaseManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
            {
                // The raise goes through the dispatcher at Normal priority, so handlers run on the
                // dispatcher's thread.
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        private void OnItemDbListChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // This raise happens on whatever thread raised CollectionChanged.
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            foreach (var itemDbViewModel in _databaseManagerViewModel.ItemDbList.Where(itemDbViewModel => itemDbViewModel.Family == ObjectFamilies.Function && itemDbViewModel.IsNode))
            {
                // In this chained assignment IsInHistory gets false first, then IsInEvent gets
                // that result.
                itemDbViewModel.IsInEvent = itemDbViewModel.IsInHistory = false;
            }

            // This loop runs after the clearing loop, so each provider refresh sees the final
            // flags of every matching node.
            foreach (var i in _databaseManagerViewModel.ItemDbList.Where(i => i.IsProvider))
            {
                i.RefreshIsPublished();
            }
        }
    }
}
