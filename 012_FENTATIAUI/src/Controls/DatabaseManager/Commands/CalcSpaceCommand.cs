/*
 * Starts the database space calculation on the shared database manager view model, and is enabled
 * only while the item list has entries and no operation is running. The constructor subscribes to
 * collection changes of the view source and to property changes of the view model. Both handlers
 * raise CanExecuteChanged so bound controls query CanExecute again; IsWorking changes are first
 * marshalled onto the dispatcher captured at construction.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using Res = FENTATIA.Localization.Keys.Windows.DatabaseWindow.Questions;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class CalcSpaceCommand : ICommand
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

            return _databaseManagerViewModel.ItemDbList.Any() && !_databaseManagerViewModel.IsWorking;
        }

        public CalcSpaceCommand(UcDatabaseManagerViewModel databaseManagerViewModel)
        {
            // Uses the application dispatcher when an Application exists, otherwise the dispatcher
            // of the thread running this constructor.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _databaseManagerViewModel = databaseManagerViewModel;
            // The constructor dereferences the view model, so a null argument throws here even
            // though CanExecute checks for null.
            _databaseManagerViewModel.DatabaseManagerViewSource.CollectionChanged += OnItemDbListChanged;
            _databaseManagerViewModel.PropertyChanged += _databaseManagerViewModel_PropertyChanged;
        }

        private void _databaseManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsWorking affects enablement here; all other property names are ignored.
            if (e.PropertyName.Equals(nameof(UcDatabaseManagerViewModel.IsWorking)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
            }
        }

        private void OnItemDbListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            _databaseManagerViewModel.CalcoloSpazioDB();
        }
    }
}
