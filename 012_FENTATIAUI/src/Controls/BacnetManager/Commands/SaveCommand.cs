/*
 * Saves the BACnet manager's objects. Each row view model is converted to a BacnetObject, the
 * whole batch goes to the model's ProcessSave, and the result updates the error state. Conversion
 * runs synchronously on the calling thread, reporting progress through UpdateProgressBarValues as
 * it goes. The save response's duplicate list, invalid instance number list and limit flag choose
 * between two outcomes. One outcome shows error labels and releases IsWorking. The other hides
 * them and sets IsDone. The command is enabled only with a non-empty list and IsWorking false, and
 * re-raises CanExecuteChanged on list changes and IsWorking changes.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Management.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.UI.Core;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.BacnetManager.Commands
{
    using System.Windows;

    public class SaveCommand : ICommand
    {
        #region Private Fields
        
        private readonly BacnetManagerViewModel _bacnetManagerViewModel;
        /// <summary>
        /// The UI dispatcher of Application.Current, or the constructing thread's dispatcher when
        /// no Application exists.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Public Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Protected Properties

        /// <summary>
        /// Fetched through GetInstance each time it is read.
        /// </summary>
        protected static FENTATIA.Model.Installation.Installation CurrInstallation => Model.Installation.Installation.GetInstance();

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

            // Example: 0 objects gives false; 10 objects with IsWorking false gives true.
            return _bacnetManagerViewModel.BacnetObjectList.Any() && !_bacnetManagerViewModel.IsWorking;
        }

        public SaveCommand(BacnetManagerViewModel bacnetManagerViewModel)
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
                // IsWorking may change on another thread, so the raise goes through the captured
                // dispatcher.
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
            // Set before the save result is known, so the installation is flagged even when errors
            // are reported below.
            CurrInstallation.IsNecessaryCompiling = true;
            
            // Stays true until the error branch clears it. The success branch does not clear it
            // and sets IsDone instead.
            _bacnetManagerViewModel.IsWorking = true;
            
            var bacnetManager = Model.Management.Bacnet.BacnetManager.Instance;
            var bacnetObjectList = new System.Collections.Generic.List<BacnetObject>();
            
            var index = 0;
            
            // Each row goes through CreateBacnetObject; a null result is skipped and not counted.
            foreach (var bacnetObjectViewModel in _bacnetManagerViewModel.BacnetObjectList)
            {
                // Progress is reported before each conversion, with index as the number of objects
                // built so far and Count() recomputed each time. Example: with 4 rows where the
                // second converts to null, the calls are (0,4), (1,4), (1,4), (2,4).
                _bacnetManagerViewModel.UpdateProgressBarValues(index, _bacnetManagerViewModel.BacnetObjectList.Count());
                var bacnetObject = _bacnetManagerViewModel.CreateBacnetObject(bacnetObjectViewModel);
                if (bacnetObject != null)
                {
                    bacnetObjectList.Add(bacnetObject);
                    index++;
                }
            }
            
            // All converted objects are handed over in a single ProcessSave call.
            var saveResponse = bacnetManager.ProcessSave(bacnetObjectList);
            
            var duplicateObjects = saveResponse.DuplicateObjects;
            var invalidInstanceNumberObjects = saveResponse.InvalidInstanceNumberObjects;
            var maxObjectNumberReached = saveResponse.MaxObjectNumberReached;

            // Both setters receive the response lists as they are, possibly null, before the
            // branch decides which labels to show.
            _bacnetManagerViewModel.SetBacnetObjectViewModelHasDup(duplicateObjects);
            _bacnetManagerViewModel.SetBacnetObjectViewModelHasInstanceNumberInvalid(invalidInstanceNumberObjects);
            
            // The non-short-circuit | evaluates both sides. Either list being non-null, even if
            // empty, or the limit flag being set leads to the error branch. Only two null lists
            // and a false flag lead to success.
            if ((duplicateObjects != null || invalidInstanceNumberObjects != null) | maxObjectNumberReached)
            {
                _bacnetManagerViewModel.LblError = Visibility.Visible;
                // Formatted with the count of items that are both IsPublished and IsNode, and the
                // fixed value 500 as the second argument.
                _bacnetManagerViewModel.Locals.LblErrorMaxObjectNumberReached = string.Format(FENTATIA.Localization.Keys.Bacnet.UserMessages.Errors.MaxNumberBacnetObjectReached, _bacnetManagerViewModel.BacnetObjectList.Count(p => p.IsPublished && p.IsNode), 500);
                // The general error label is shown for any error, but this one only when the limit
                // flag is set.
                _bacnetManagerViewModel.LblErrorMaxObjectNumberReached = maxObjectNumberReached ? Visibility.Visible : Visibility.Collapsed;
                // The timer is started only on the error path.
                _bacnetManagerViewModel.TimerLabelCheck.Start();
                _bacnetManagerViewModel.IsWorking = false;
                // After a failed save the bar is set to count of count, so it ends full rather
                // than at the last partial value.
                _bacnetManagerViewModel.UpdateProgressBarValues(_bacnetManagerViewModel.BacnetObjectList.Count(), _bacnetManagerViewModel.BacnetObjectList.Count());
            }
            else
            {
                _bacnetManagerViewModel.LblError = Visibility.Collapsed;
                _bacnetManagerViewModel.LblErrorMaxObjectNumberReached = Visibility.Collapsed;
                // On success both labels are hidden, and IsDone is raised with IsWorking still
                // true.
                _bacnetManagerViewModel.IsDone = true;
            }
        }

        #endregion
    }
}
