/*
 * Command that throws away the BACnet manager's object list. When run, it marks the shared list as
 * closing, empties it and sets the view model's IsDone flag. It is enabled whenever the view model
 * exists and IsWorking is false. A change to IsWorking or to the list raises CanExecuteChanged, so
 * bound controls query CanExecute again.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Core;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.BacnetManager.Commands
{
    public class CancelCommand : ICommand
    {
        #region Private Fields
        
        private readonly BacnetManagerViewModel _bacnetManagerViewModel;
        /// <summary>
        /// Captured once in the constructor. It is the application's UI dispatcher when an
        /// Application exists, otherwise the dispatcher of the thread that builds the command.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        
        #endregion

        #region Public Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Protected Properties

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        #endregion

        #region Public Methods

        public bool CanExecute(object parameter)
        {
            if (_bacnetManagerViewModel == null)
            {
                return false;
            }

            // Only IsWorking decides the result, so an empty object list leaves this command
            // enabled.
            return !_bacnetManagerViewModel.IsWorking;
        }

        public CancelCommand(BacnetManagerViewModel bacnetManagerViewModel)
        {
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _bacnetManagerViewModel = bacnetManagerViewModel;
            _bacnetManagerViewModel.BacnetObjectList.CollectionChanged += OnBacnetObjectListCollectionChanged;
            _bacnetManagerViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;
        }

        private void _bacnetManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The string compared is "IsWorking". IsWorking can change on a worker thread
            // (ResetCommand clears it from one), so the raise goes through the captured dispatcher
            // for WPF listeners.
            if (e.PropertyName.Equals(nameof(_bacnetManagerViewModel.IsWorking)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        private void OnBacnetObjectListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Raised directly on whichever thread changed the collection, without the dispatcher.
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            // IsClosing is set before Clear, so it is already true when Clear raises the list's
            // change notifications, including this command's own CanExecuteChanged.
            _bacnetManagerViewModel.BacnetObjectList.IsClosing = true;
            _bacnetManagerViewModel.BacnetObjectList.Clear();
            // IsDone is set only after the list is empty.
            _bacnetManagerViewModel.IsDone = true;
        }

        #endregion
    }
}
