/*
 * Toggles IsInHistory: on a multi-row selection it acts on the selected leaves, otherwise on all
 * node items. The command stays enabled only while ItemDbList has entries and IsWorking is false.
 * It raises CanExecuteChanged on view source collection changes and on IsWorking changes, the
 * latter marshalled through the dispatcher captured at construction.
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
    public class PublishAllInHistoryCommand : ICommand
    {
        private readonly UcDatabaseManagerViewModel _databaseManagerViewModel;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Private here, unlike the protected Dispatcher of the sibling commands, so derived
        /// classes cannot reach it.
        /// </summary>
        private System.Windows.Threading.Dispatcher Dispatcher { get; }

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

        public PublishAllInHistoryCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
        {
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
            if (_databaseManagerViewModel.HasMultiRowSelection)
            {
                var selectedLeaves = _databaseManagerViewModel.GetSelectedLeafs();
                // An empty selection returns before any flag is touched.
                if (!selectedLeaves.Any())
                {
                    return;
                }
                
                // True only when every selected leaf is already in history; each leaf then gets
                // the negation. Example: leaves true, true become false, false, while true, false
                // become true, true.
                var flagSelected = selectedLeaves.All(itemDb => itemDb.IsInHistory);
                
                foreach (var itemDb in selectedLeaves)
                {
                    itemDb.IsInHistory = !flagSelected;
                }
            }
            else
            {
                // Computed once before the loop, so flags changed inside the loop cannot alter the
                // target value.
                var flagSelected = _databaseManagerViewModel.ItemDbList.Where(itemBd => itemBd.IsNode).All(itemDb => itemDb.IsInHistory);

                foreach (var itemDbViewModel in _databaseManagerViewModel.ItemDbList.Where(itemDbViewModel => itemDbViewModel.IsNode))
                {
                    itemDbViewModel.IsInHistory = !flagSelected;
                }
            }
        }
    }
}
