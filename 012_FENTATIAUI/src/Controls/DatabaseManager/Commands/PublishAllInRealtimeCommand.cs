/*
 * Toggles IsInRealtime for all rows flagged IsNodeRealtimeByUser. If every such row is already in
 * realtime, they are all switched off; otherwise they are all switched on. The command is enabled
 * with a non-empty ItemDbList and an idle view model. It re-raises CanExecuteChanged on collection
 * view changes, and on IsWorking changes through the dispatcher captured at construction.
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
    public class PublishAllInRealtimeCommand : ICommand
    {
        private readonly UcDatabaseManagerViewModel _databaseManagerViewModel;

        #region ICommand members  

        public event EventHandler CanExecuteChanged;

        private System.Windows.Threading.Dispatcher Dispatcher { get; }

        public bool CanExecute(object parameter)
        {
            if (_databaseManagerViewModel == null)
                return false;

            if (!_databaseManagerViewModel.ItemDbList.Any())
                return false;

            return !_databaseManagerViewModel.IsWorking;
        }

        #endregion

        public PublishAllInRealtimeCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
        {
            // Without a WPF Application object, the constructing thread's dispatcher is used.
            Dispatcher = Application.Current != null
                         ? Application.Current.Dispatcher
                         : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _databaseManagerViewModel = databaseManagerViewModel;
            _databaseManagerViewModel.DatabaseManagerViewSource.CollectionChanged += OnItemDbListCollectionChanged;
            _databaseManagerViewModel.PropertyChanged += _databaseManagerViewModel_PropertyChanged;
        }

        private void _databaseManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(UcDatabaseManagerViewModel.IsWorking)))
            {
                WPFControlThreadingExtensions.InvokeIfRequired(Dispatcher, () =>
                    {
                        CanExecuteChanged?.Invoke(this, new EventArgs());
                    }
                    , DispatcherPriority.Normal);
            }
        }

        private void OnItemDbListCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            // Example: with three eligible rows of which two are in realtime, All is false, so the
            // value is true and all three are switched on; when all three are on, the value is
            // false. With no eligible rows, All returns true, the value is false and the loop
            // changes nothing.
            var iBlnValue = !_databaseManagerViewModel.ItemDbList
                .Where(itemBd => itemBd.IsNodeRealtimeByUser)
                .All(itemDb => itemDb.IsInRealtime);

            // The same IsNodeRealtimeByUser filter as above keeps the decision and the update on
            // the same set of rows.
            foreach (var itemDb in _databaseManagerViewModel.ItemDbList.Where(itemDbViewModel => itemDbViewModel.IsNodeRealtimeByUser))
            {
                itemDb.IsInRealtime = iBlnValue;
            }
        }
    }
}
