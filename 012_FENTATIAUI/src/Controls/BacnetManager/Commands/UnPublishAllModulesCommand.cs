/*
 * Clears the published flag on every object of the Module family in the BACnet manager's list,
 * then has each provider refresh its published state. The command runs only when the list has
 * items and IsWorking is false. It re-raises CanExecuteChanged directly when the list changes, and
 * through the captured dispatcher when IsWorking changes.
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
    public class UnPublishAllModulesCommand : ICommand
    {
        #region Private Fields
        
        private readonly BacnetManagerViewModel _bacnetManagerViewModel;
        /// <summary>
        /// The application's UI dispatcher, or the dispatcher of the thread that built the command
        /// when no Application exists.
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

            // With an empty list there is nothing to unpublish, so the command stays disabled
            // whatever IsWorking holds.
            if (!_bacnetManagerViewModel.BacnetObjectList.Any())
            {
                return false;
            }

            return !_bacnetManagerViewModel.IsWorking;
        }

        public UnPublishAllModulesCommand(BacnetManagerViewModel bacnetManagerViewModel)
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
            // Raised on the thread that modified the list, with no dispatcher hop.
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            // Only Module-family items are changed; function items and others keep their
            // IsPublished value.
            foreach (var bacnetObjectViewModel in _bacnetManagerViewModel.BacnetObjectList.Where(bacnetObjectViewModel => bacnetObjectViewModel.Family == ObjectFamilies.Module))
            {
                bacnetObjectViewModel.IsPublished = false;
            }
            // Providers are refreshed after every module item has been set, so each refresh
            // follows the completed first pass.
            foreach (var bacnetObjectViewModel in _bacnetManagerViewModel.BacnetObjectList.Where(bacnetObjectViewModel => bacnetObjectViewModel.IsProvider))
            {
                bacnetObjectViewModel.RefreshIsPublished();
            }
        }

        #endregion
    }
}
