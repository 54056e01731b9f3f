/*
 * Clears the database manager's item list and sets IsDone, and is available whenever the view
 * model is not working. CanExecuteChanged is raised when the collection view changes. It is also
 * raised when IsWorking changes, and in that case it goes through InvokeIfRequired with the
 * dispatcher captured in the constructor.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class CancelCommand : ICommand
    {
        private readonly UcDatabaseManagerViewModel _databaseManagerViewModel;

        #region ICommand members  

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        public bool CanExecute(object parameter)
        {
            if (_databaseManagerViewModel == null)
                return false;

            return !_databaseManagerViewModel.IsWorking;
        }

        #endregion

        public CancelCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
        {
            // Application.Current is null when no WPF Application object exists, so the dispatcher
            // of the constructing thread is used instead.
            Dispatcher = Application.Current != null
                         ? Application.Current.Dispatcher
                         : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _databaseManagerViewModel = databaseManagerViewModel;
            _databaseManagerViewModel.DatabaseManagerViewSource.CollectionChanged += OnItemDbListCollectionChanged;
            _databaseManagerViewModel.PropertyChanged += _databaseManagerViewModel_PropertyChanged;
        }

        private void _databaseManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsWorking changes are relayed, since CanExecute reads nothing else from the
            // view model.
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
            // Clearing ItemDbList raises its CollectionChanged before IsDone is set, so
            // subscribers such as ApplyFiltersCommand re-evaluate first.
            _databaseManagerViewModel.ItemDbList.Clear();
            _databaseManagerViewModel.IsDone = true;
        }
    }
}
