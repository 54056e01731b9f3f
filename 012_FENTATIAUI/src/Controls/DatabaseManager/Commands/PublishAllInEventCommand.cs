/*
 * Toggles the IsInEvent flag, either on the selected leaf items or on every node item of the
 * database manager view model. Enablement follows the pattern shared by the manager commands:
 * CanExecute needs a non-empty ItemDbList and IsWorking false. CanExecuteChanged is raised on view
 * source collection changes, and on IsWorking changes through the captured dispatcher.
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
    public class PublishAllInEventCommand : ICommand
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

        public PublishAllInEventCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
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
            // With a multi-row selection only the selected leaves are affected; otherwise the
            // toggle applies to every node item.
            if (_databaseManagerViewModel.HasMultiRowSelection)
            {
                var selectedLeaves = _databaseManagerViewModel.GetSelectedLeafs();
                if (!selectedLeaves.Any())
                {
                    // An empty selection leaves every flag unchanged.
                    return;
                }

                // If every selected leaf is already in event, all of them are cleared; otherwise
                // all are set. Example: three leaves with two in event gives All false and flag
                // true, so all three become in event.
                var flagSelected = !selectedLeaves.All(itemDb => itemDb.IsInEvent);
                foreach (var itemDb in selectedLeaves)
                {
                    itemDb.IsInEvent = flagSelected;
                }
            }
            else
            {
                // Uses the same rule over node items. With no nodes, All returns true and the flag
                // is false, but the loop below then has nothing to change.
                var flagSelected = !_databaseManagerViewModel.ItemDbList.Where(itemBd => itemBd.IsNode).All(itemDb => itemDb.IsInEvent);

                foreach (var itemDbViewModel in _databaseManagerViewModel.ItemDbList.Where(itemDbViewModel => itemDbViewModel.IsNode))
                {
                    itemDbViewModel.IsInEvent = flagSelected;
                }
            }
        }
    }
}
