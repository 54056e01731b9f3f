/*
 * Turns on history and event publishing for every function node in the database manager, then asks
 * each provider row to recompute its published state. The command is available only with a
 * non-empty ItemDbList and an idle view model. CanExecuteChanged is re-raised on collection view
 * changes, and on IsWorking changes through the dispatcher captured at construction.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System;
using System.Linq;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class PublishAllFunctionsCommand : ICommand
    {
        private readonly UcDatabaseManagerViewModel _databaseManagerViewModel;

        #region ICommand members  

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        public bool CanExecute(object parameter)
        {
            if (_databaseManagerViewModel == null)
                return false;

            if (!_databaseManagerViewModel.ItemDbList.Any())
                return false;

            return !_databaseManagerViewModel.IsWorking;
        }

        #endregion

        public PublishAllFunctionsCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
        {
            // Without a WPF Application object, the constructing thread's dispatcher is used.
            Dispatcher = Application.Current != null
                         ? Application.Current.Dispatcher
                         : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _databaseManagerViewModel = databaseManagerViewModel;
            _databaseManagerViewModel.DatabaseManagerViewSource.CollectionChanged += OnItemDbListChanged;
            _databaseManagerViewModel.PropertyChanged += _databaseManagerViewModel_PropertyChanged;
        }

        private void _databaseManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsWorking changes are relayed; list changes arrive through the collection view
            // handler.
            if (e.PropertyName.Equals(nameof(UcDatabaseManagerViewModel.IsWorking)))
            {
                WPFControlThreadingExtensions.InvokeIfRequired(Dispatcher, () =>
                    {
                        CanExecuteChanged?.Invoke(this, new EventArgs());
                    }
                    , DispatcherPriority.Normal);
            }
        }

        private void OnItemDbListChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            // Only rows whose Family is Function and that are nodes are changed. The chained
            // assignment sets both IsInHistory and IsInEvent to true, and this method never sets
            // them back to false.
            foreach (var itemDb in _databaseManagerViewModel.ItemDbList.Where(itemDbViewModel => itemDbViewModel.Family == ObjectFamilies.Function && itemDbViewModel.IsNode))
            {
                itemDb.IsInHistory = itemDb.IsInEvent = true;
            }
            // Providers are refreshed only after every function node has been updated, so
            // RefreshIsPublished runs against the final node flags.
            foreach (var itemDb in _databaseManagerViewModel.ItemDbList.Where(itemDbViewModel => itemDbViewModel.IsProvider))
            {
                itemDb.RefreshIsPublished();
            }
        }
    }
}
