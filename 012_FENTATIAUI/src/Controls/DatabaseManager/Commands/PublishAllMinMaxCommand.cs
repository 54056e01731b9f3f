/*
 * Flips IsEnabledMinMax on node rows that can enable history, taking the view model's IsAllMinMax
 * as the current state. When IsAllMinMax is true, every eligible row is switched off; otherwise
 * every eligible row is switched on. CanExecute needs a non-empty ItemDbList and an idle view
 * model. CanExecuteChanged fires on collection view changes, and on IsWorking changes through the
 * dispatcher captured at construction.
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
    public class PublishAllMinMaxCommand : ICommand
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

        public PublishAllMinMaxCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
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
            // The value is read once before the loop, so every row gets the same value even if
            // IsAllMinMax changes while rows are updated.
            var iBlnValue = !_databaseManagerViewModel.IsAllMinMax;
            // Rows that are not nodes, or whose CanEnableSetHistory is false, are left unchanged.
            foreach (var itemDb in _databaseManagerViewModel.ItemDbList.Where(itemDbViewModel => itemDbViewModel.IsNode && itemDbViewModel.CanEnableSetHistory))
            {
                itemDb.IsEnabledMinMax = iBlnValue;
            }
        }
    }
}
