/*
 * Resets the BACnet configuration after the user confirms, then reloads the object list on a
 * separate thread. Execute sets IsWorking before the yes/no dialog, which also disables the
 * sibling commands whose CanExecute checks it; declining clears it again. After confirmation the
 * installation is flagged as needing compilation, and Exec runs on a new thread. Exec calls
 * ProcessReset, clears the view model's list, fetches a fresh object list through a token and
 * fills the view model, then clears IsWorking. Because that last change happens off the UI thread,
 * the property handler passes CanExecuteChanged through the dispatcher.
 */
using System;
using System.Threading;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Bacnet;
using FENTATIA.Model.Management.Bacnet.Tokens.Response;
using FENTATIA.UI.Core;
using FENTATIA.UI.Extensions;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;

namespace FENTATIA.UI.Controls.BacnetManager.Commands
{
    using System.Windows;
    using Keys = FENTATIA.Localization.Keys;

    public class ResetCommand : ICommand
    {
        #region Private Fields

        private readonly BacnetManagerViewModel _bacnetManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Public Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Protected Properties

        /// <summary>
        /// Resolved through GetInstance on every access rather than stored in a field.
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

            // The object list is not checked, so a reset is possible even when the list is empty.
            return !_bacnetManagerViewModel.IsWorking;
        }

        public ResetCommand(BacnetManagerViewModel bacnetManagerViewModel)
        {
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _bacnetManagerViewModel = bacnetManagerViewModel;
            // Only PropertyChanged is subscribed, so list changes do not re-raise
            // CanExecuteChanged for this command.
            _bacnetManagerViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;
        }

        private void _bacnetManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_bacnetManagerViewModel.IsWorking)))
            {
                // Needed because Exec clears IsWorking on its worker thread.
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }
        
        private void OnBacnetObjectListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }
        
        public void Execute(object parameter)
        {
            // Set before the dialog opens, so the other commands are disabled while the question
            // is shown.
            _bacnetManagerViewModel.IsWorking = true;
            
            var messageBoxResultValue = ConfigurationModel.DialogHelper.ShowDialogInfo(Keys.Bacnet.UserMessages.Questions.ResetBacnetObjects, DialogChoices.YesNo);
            
            // Any result other than true, including a null result, cancels the reset and releases
            // IsWorking.
            if (messageBoxResultValue != true)
            {
                _bacnetManagerViewModel.IsWorking = false;
                return;
            }
            
            // Set only after the user confirms and before the worker thread starts.
            CurrInstallation.IsNecessaryCompiling = true;
            
            // Execute returns right away, and IsWorking stays true until Exec reaches its last
            // line.
            var resetThread = new Thread(Exec);
            resetThread.Start();
        }

        private void Exec()
        {
            var bacnetManager = Model.Management.Bacnet.BacnetManager.Instance;
            // ProcessReset runs before the view model list is cleared and refilled, so the list
            // fetched afterwards comes from the reset state.
            bacnetManager.ProcessReset();

            _bacnetManagerViewModel.ResetBacnetObjectViewModelList();

            // The token response is cast with as, and its BacnetObjectList is passed on below.
            var getBacnetObjectListResponse = bacnetManager.ProcessToken(TokenFactory.GetBacnetObjectList()) as GetBacnetObjectListResponse;
            
            _bacnetManagerViewModel.FillBacnetObject(getBacnetObjectListResponse.BacnetObjectList);
            // Cleared on the worker thread; the PropertyChanged handler marshals the resulting
            // CanExecuteChanged onto the dispatcher.
            _bacnetManagerViewModel.IsWorking = false;
        }

        #endregion
    }
}
