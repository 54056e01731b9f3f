/*
 * Collapses the database manager's provider rows by clearing IsNodeExpanded, while rows that are
 * not providers keep their own state. The command is available only when ItemDbList has items and
 * the view model is not working. It re-raises CanExecuteChanged on changes to the collection view,
 * and on IsWorking changes through the dispatcher captured at construction.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class CollapseTreeViewCommand : ICommand
    {
        private readonly UcDatabaseManagerViewModel _databaseManagerViewModel;

        #region ICommand members  

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        public bool CanExecute(object parameter)
        {
            if (_databaseManagerViewModel == null)
                return false;

            return _databaseManagerViewModel.ItemDbList.Any() && !_databaseManagerViewModel.IsWorking;
        }

        #endregion

        public CollapseTreeViewCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
        {
            // Without a WPF Application object, the constructing thread's dispatcher is used.
            Dispatcher = Application.Current != null
                         ? Application.Current.Dispatcher
                         : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _databaseManagerViewModel = databaseManagerViewModel;
            _databaseManagerViewModel.DatabaseManagerViewSource.CollectionChanged += OnItemDbListCollectionChanged;
            _databaseManagerViewModel.PropertyChanged += _databaseManagerViewMode_PropertyChanged;
        }
        
        private void _databaseManagerViewMode_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // CanExecute also reads ItemDbList, but list changes arrive through the collection
            // view handler, so only IsWorking is relayed here.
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
            // Only rows with IsProvider are changed; if there are no such rows, the loop does
            // nothing.
            foreach (var itemDbList in _databaseManagerViewModel.ItemDbList.Where(itemDb => itemDb.IsProvider))
            {
                itemDbList.IsNodeExpanded = false;
            }
        }
    }
}
