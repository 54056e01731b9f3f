/*
 * Marks as unpublished every row that currently passes the manager's view filter. The command is
 * enabled only while the manager's object list has entries and the manager is not busy. It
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
    public class UnPublishAllFilteredCommand : ICommand
    {
        #region private members
        private readonly BacnetManagerViewModel _bacnetManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion

        #region constructor
        public UnPublishAllFilteredCommand(BacnetManagerViewModel bacnetManagerViewModel)
        {
            // Uses the application dispatcher when one exists; otherwise it uses the dispatcher of
            // the constructing thread.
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
            // Compares against the literal property name, so a rename of IsWorking would stop this
            // refresh.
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
            // Only rows visible through the current filter are cleared. Each item is cast to
            // BacnetObjectViewModel, so the view must hold only such rows or null. Each node that
            // becomes unpublished makes its provider re-evaluate its any-leaf state.
            foreach (BacnetObjectViewModel bacnetObjectVm in _bacnetManagerViewModel.BacnetManagerViewSource)
            {
                if (bacnetObjectVm != null)
                    bacnetObjectVm.IsPublished = false;
            }
        }

        #endregion
    }
}
