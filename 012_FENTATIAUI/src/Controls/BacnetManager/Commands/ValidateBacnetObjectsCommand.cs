/*
 * Command that builds BacnetObject models from every entry in the view model's list and sends them
 * in one ValidateBacnetObjects token to the BacnetManager singleton. From the response it marks
 * duplicates and invalid instance numbers on the view model, toggles the OK, error and
 * maximum-count labels, and starts the view model's label timer. IsWorking is true for the whole
 * run. Through the view model's PropertyChanged, this makes this command and others subscribed the
 * same way, such as UnPublishAllTreeObjectCommand, raise CanExecuteChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Localization.Keys;
using static FENTATIA.Localization.Keys.Bacnet.UserMessages;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Tokens.Response;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.BacnetManager.Commands
{
    public class ValidateBacnetObjectsCommand : ICommand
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

        #region Constructors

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

            // Enabled only when the list has at least one entry and no operation is running.
            return _bacnetManagerViewModel.BacnetObjectList.Any() && !_bacnetManagerViewModel.IsWorking;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidateBacnetObjectsCommand"/> class.
        /// </summary>
        /// <param name="bacnetManagerViewModel">
        /// The BacnetMngVm.
        /// </param>
        public ValidateBacnetObjectsCommand(BacnetManagerViewModel bacnetManagerViewModel)
        {
            // Uses the application dispatcher when one exists, otherwise the constructing
            // thread's.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _bacnetManagerViewModel = bacnetManagerViewModel;
            _bacnetManagerViewModel.BacnetObjectList.CollectionChanged += OnBacnetObjectListCollectionChanged;
            _bacnetManagerViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;
        }

        private void _bacnetManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_bacnetManagerViewModel.IsWorking)))
            {
                // CanExecuteChanged for IsWorking goes through the stored dispatcher, while list
                // changes raise it directly on the changing thread.
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                });
            }
        }

        #endregion Constructors

        #region Methods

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
            // Mark widn commands as busy (disable them until the operation is completed)
            _bacnetManagerViewModel.IsWorking = true;

            // Evitiamo il controllo intero degli oggetti (lento!), facciamoci dare solo quelli rogna... dalla BacnetManager
            FENTATIA.Model.Management.Bacnet.BacnetManager mgr = FENTATIA.Model.Management.Bacnet.BacnetManager.Instance;

            List<BacnetObject> tablesToValidate = new List<BacnetObject>();
            foreach (var bonVmItem in _bacnetManagerViewModel.BacnetObjectList)
            {
                // Entries for which CreateBacnetObject returns null are skipped and not sent for
                // validation.
                var bo = _bacnetManagerViewModel.CreateBacnetObject(bonVmItem);
                if (bo != null)
                {
                    tablesToValidate.Add(bo);
                }
            }
            // If this call throws, IsWorking is left true, so CanExecute keeps returning false.
            var rsp = mgr.ProcessToken(TokenFactory.ValidateBacnetObjects(tablesToValidate)) as ValidateBacnetObjectsResponse;

            // The later checks treat only null as no problem, so a non-null but empty dictionary
            // or list still hides the OK label.
            Dictionary<uint, List<BacnetObject>> bacnetObjectsDup1 = rsp.DuplicateObjects;
            List<BacnetObject> bacnetObjectsDup2 = rsp.InvalidInstanceNumberObjects;
            bool bacnetMaxNumberReached = rsp.MaxObjectNumberReached;

            // Both setters receive the response collections as they are, including null.
            _bacnetManagerViewModel.SetBacnetObjectViewModelHasDup(bacnetObjectsDup1);
            _bacnetManagerViewModel.SetBacnetObjectViewModelHasInstanceNumberInvalid(bacnetObjectsDup2);

            // Any of the three conditions hides OK. For example, no duplicates and no invalid
            // numbers but the maximum reached gives OK collapsed, the error label collapsed, and
            // only the maximum-count label visible.
            if (bacnetObjectsDup1 != null || bacnetObjectsDup2 != null || bacnetMaxNumberReached)
            {
                _bacnetManagerViewModel.LblOk = Visibility.Collapsed;
            }
            else
            {
                _bacnetManagerViewModel.LblOk = Visibility.Visible;
            }

            // The general error label reflects only duplicates and invalid instance numbers, not
            // the maximum count.
            if (bacnetObjectsDup1 != null || bacnetObjectsDup2 != null)
            {
                _bacnetManagerViewModel.LblError = Visibility.Visible;
            }
            else
            {
                _bacnetManagerViewModel.LblError = Visibility.Collapsed;
            }

            if (bacnetMaxNumberReached)
            {
                _bacnetManagerViewModel.LblErrorMaxObjectNumberReached = Visibility.Visible;
                // The first format argument counts entries that are both published and nodes; the
                // literal 500 is passed as the second.
                _bacnetManagerViewModel.Locals.LblErrorMaxObjectNumberReached = string.Format(Errors.MaxNumberBacnetObjectReached, _bacnetManagerViewModel.BacnetObjectList.Count(p => p.IsPublished && p.IsNode), 500);
            }
            else
            {
                _bacnetManagerViewModel.LblErrorMaxObjectNumberReached = Visibility.Collapsed;
            }

            // Started after every run, whether or not problems were found.
            _bacnetManagerViewModel.TimerLabelCheck.Start();

            // Mark the commands as no longer busy
            _bacnetManagerViewModel.IsWorking = false;
        }

        #endregion Methods
    }
}
