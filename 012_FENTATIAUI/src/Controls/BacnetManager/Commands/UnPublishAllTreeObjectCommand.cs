/*
 * Command that clears IsPublished on every leaf of the view model's selected BACnet object, then
 * has that object recompute its own published state. Availability depends on the object list being
 * non-empty and on the view model not working. The constructor subscribes to both the list and the
 * view model, so CanExecuteChanged is raised when either changes.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.BacnetManager.Commands
{
    public class UnPublishAllTreeObjectCommand : ICommand
    {
        #region Event handlers.

        /// <summary>
        /// The can execute event changed.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion Event handlers.

        #region Properties

        private readonly BacnetManagerViewModel _bacnetManagerViewModel;

        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Controls if the command could be executed.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            if (_bacnetManagerViewModel == null)
            {
                return false;
            }

            if (!_bacnetManagerViewModel.BacnetObjectList.Any())
            {
                return false;
            }

            // The selection is not checked here; Execute returns early when nothing is selected or
            // the selection has no leafs.
            return !_bacnetManagerViewModel.IsWorking;
        }

        #endregion Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="UnPublishAllTreeObjectCommand"/> class.
        /// </summary>
        /// <param name="bacnetManagerViewModel">
        /// The BacnetMngVm.
        /// </param>
        public UnPublishAllTreeObjectCommand(BacnetManagerViewModel bacnetManagerViewModel)
        {
            // Falls back to the constructing thread's dispatcher when there is no WPF Application.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _bacnetManagerViewModel = bacnetManagerViewModel;
            // These subscriptions keep this command reachable from the view model for as long as
            // the view model lives; nothing here unsubscribes.
            _bacnetManagerViewModel.BacnetObjectList.CollectionChanged += OnBacnetObjectListCollectionChanged;
            _bacnetManagerViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;
        }

        private void _bacnetManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsWorking changes re-raise CanExecuteChanged; other property names are ignored,
            // and this raise goes through the stored dispatcher.
            if (e.PropertyName.Equals(nameof(_bacnetManagerViewModel.IsWorking)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                });
            }
        }

        /// <summary>
        /// Called on collection changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The E.
        /// </param>
        private void OnBacnetObjectListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Raised directly on the thread that changed the list, unlike the IsWorking path.
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Execute command.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void Execute(object parameter)
        {
            // A null selection or a null leaf list makes this a no-op, leaving every flag as it
            // was.
            var selectedItem = _bacnetManagerViewModel.SelectedBacnetObject;
            if (selectedItem == null || selectedItem.Leafs == null)
            {
                return;
            }

            foreach (var leaf in selectedItem.Leafs)
            {
                leaf.IsPublished = false;
            }

            // Called once after the loop rather than per leaf, so the parent's state is recomputed
            // from the final leaf values.
            selectedItem.RefreshIsPublished();
        }
    }
}
