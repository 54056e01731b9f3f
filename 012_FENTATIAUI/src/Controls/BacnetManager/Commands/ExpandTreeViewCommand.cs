/*
 * Expands the BACnet object tree by setting IsNodeExpanded to true on each provider in the view
 * model's object list. The command is available only while the list is not empty and IsWorking is
 * false. It listens to the list's CollectionChanged and to the view model's IsWorking changes and
 * re-raises CanExecuteChanged, the latter through the captured dispatcher.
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
    public class ExpandTreeViewCommand : ICommand
    {
        #region Private Fields

        private readonly BacnetManagerViewModel _bacnetManagerViewModel;
        /// <summary>
        /// The application dispatcher when one exists, otherwise the dispatcher of the thread that
        /// created the command.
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

            // Both conditions must hold. Example: 5 objects with IsWorking false gives true; 0
            // objects gives false whatever IsWorking is.
            return _bacnetManagerViewModel.BacnetObjectList.Any() && !_bacnetManagerViewModel.IsWorking;
        }

        public ExpandTreeViewCommand(BacnetManagerViewModel bacnetManagerViewModel)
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
                // Passed through the dispatcher because IsWorking can be set from a worker thread,
                // and WPF listeners of CanExecuteChanged expect the UI thread.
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
            // Items that are not providers are skipped, so their IsNodeExpanded stays as it was.
            foreach (var bacnetObjectViewModel in _bacnetManagerViewModel.BacnetObjectList.Where(bacnetObject => bacnetObject.IsProvider))
            {
                bacnetObjectViewModel.IsNodeExpanded = true;
            }
        }
        
        #endregion
    }
}
