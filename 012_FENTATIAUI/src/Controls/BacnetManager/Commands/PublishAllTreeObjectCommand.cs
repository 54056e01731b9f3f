/*
 * Publishes every leaf under the BACnet object currently selected in the manager, then asks that
 * selected object to refresh its own published state. The command is enabled when the view model's
 * list is not empty and IsWorking is false. It re-raises CanExecuteChanged on list changes, and on
 * IsWorking changes through the captured dispatcher.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Core;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.BacnetManager.Commands
{
    public class PublishAllTreeObjectCommand : ICommand
    {
        #region Private Fields

        private readonly BacnetManagerViewModel _bacnetManagerViewModel;
        /// <summary>
        /// The UI dispatcher of Application.Current, or the constructing thread's dispatcher when
        /// there is no Application.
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

            // Availability depends on the whole list being non-empty, not on a selection existing.
            // The command can therefore be enabled with nothing selected, and Execute then does
            // nothing.
            if (!_bacnetManagerViewModel.BacnetObjectList.Any())
            {
                return false;
            }

            return !_bacnetManagerViewModel.IsWorking;
        }

        public PublishAllTreeObjectCommand(BacnetManagerViewModel bacnetManagerViewModel)
        {
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _bacnetManagerViewModel = bacnetManagerViewModel;
            _bacnetManagerViewModel.BacnetObjectList.CollectionChanged += OnBacnetObjectListCollectionChanged;
            _bacnetManagerViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;
        }

        private void _bacnetManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_bacnetManagerViewModel.IsWorking)))
            {
                // Passed through the dispatcher because IsWorking may be set from a worker thread.
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        private void OnBacnetObjectListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Raised directly on the thread that changed the list.
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            // The selection is read once, so the same object is used for both the loop and the
            // refresh.
            var bacnetObject = _bacnetManagerViewModel.SelectedBacnetObject;
            // No selection, or a selection whose Leafs is null, makes the command a no-op. An
            // empty Leafs collection still reaches the refresh below.
            if (bacnetObject?.Leafs == null)
            {
                return;
            }

            foreach (var tmp in bacnetObject.Leafs)
            {
                tmp.IsPublished = true;
            }

            // Only the selected object is refreshed, not every provider as in the family-wide
            // publish commands.
            bacnetObject.RefreshIsPublished();
        }
        #endregion        
    }
}
