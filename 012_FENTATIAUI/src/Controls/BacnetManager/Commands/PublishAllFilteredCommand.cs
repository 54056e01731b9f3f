/*
 * Marks as published every row that currently passes the manager's view filter. The command is
 * enabled while the manager's object list is not empty and the manager is not busy. It
 * re-announces this when the list changes or when the manager reports a change to IsWorking. The
 * dispatcher is captured at construction, and IsWorking notifications are routed through the
 * InvokeIfRequired extension on it before CanExecuteChanged fires.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.BacnetManager.Commands
{
    public class PublishAllFilteredCommand : ICommand
    {
        #region private members
        private readonly BacnetManagerViewModel _bacnetManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion
        #region constructor
        public PublishAllFilteredCommand(BacnetManagerViewModel bacnetManagerViewModel)
        {
            // Falls back to the current thread's dispatcher when there is no WPF Application
            // object.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _bacnetManagerViewModel = bacnetManagerViewModel;
            _bacnetManagerViewModel.BacnetObjectList.CollectionChanged += OnBacnetObjectListCollectionChanged;
            _bacnetManagerViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;
        }

        #endregion

        #region properties

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #endregion

        #region methods
        private void _bacnetManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The property is matched by its literal name, so a rename of IsWorking would stop
            // this refresh.
            if (e.PropertyName.Equals("IsWorking"))
                Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()), DispatcherPriority.Normal);
        }

        private void OnBacnetObjectListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        #region interface ICommand

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            if (_bacnetManagerViewModel == null)
                return false;

            if (!_bacnetManagerViewModel.BacnetObjectList.Any())
                return false;

            return !_bacnetManagerViewModel.IsWorking;
        }

        public void Execute(object parameter)
        {
            // Enumerates the view source, so only rows that pass the active filter change. The
            // foreach casts each item, so every item must be a BacnetObjectViewModel or null. Each
            // node that becomes published notifies its provider.
            foreach (BacnetObjectViewModel bacnetObjectVm in _bacnetManagerViewModel.BacnetManagerViewSource)
            {
                if (bacnetObjectVm != null)
                    bacnetObjectVm.IsPublished = true;
            }
        }

        #endregion
    }
}
