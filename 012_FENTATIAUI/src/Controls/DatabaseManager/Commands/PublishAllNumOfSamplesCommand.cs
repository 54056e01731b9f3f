/*
 * Flips IsEnabledNumOfSamples on every node row, taking the view model's IsAllNumOfSamples as the
 * current state: when it is true all are switched off, otherwise all are switched on. Unlike the
 * min/max command, no CanEnableSetHistory check narrows the rows. The command is enabled with a
 * non-empty ItemDbList and an idle view model. CanExecuteChanged follows collection view and
 * IsWorking changes.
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
    public class PublishAllNumOfSamplesCommand : ICommand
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

        public PublishAllNumOfSamplesCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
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
            // The value is read once, so all node rows receive the same value even if
            // IsAllNumOfSamples changes during the loop.
            var iBlnValue = !_databaseManagerViewModel.IsAllNumOfSamples;
            foreach (var itemDb in _databaseManagerViewModel.ItemDbList.Where(itemDbViewModel => itemDbViewModel.IsNode))
            {
                itemDb.IsEnabledNumOfSamples = iBlnValue;
            }
        }
    }
}
