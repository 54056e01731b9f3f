/*
 * Closes the file-system driver import dialog without importing, by storing a negative
 * DialogResult and setting IsDone on the shared view model. The command subscribes to the view
 * model's PropertyChanged in its constructor. On every IsWorking change it re-raises
 * CanExecuteChanged, so bound controls query CanExecute again and cancelling stays disabled while
 * work runs.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.DriverFromFileSystem.Commands
{
    public class CancelCommand : ICommand
    {
        #region Fields

        /// <summary>
        /// View model passed to the constructor. CanExecute reads it, Execute writes it, and its
        /// events drive CanExecuteChanged.
        /// </summary>
        private readonly ImportManagerViewModel _importManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher            _dispatcher;

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the dispatcher for the current thread
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        #endregion

        #region Methods

        public bool CanExecute(object parameter)
        {
            if(_importManagerViewModel == null)
            {
                return false;
            }
            return !_importManagerViewModel.IsWorking;
        }

        #endregion

        #region Constructor

        public CancelCommand(ImportManagerViewModel importManagerViewModel)
        {
            // Uses the running WPF Application's dispatcher when there is one, otherwise the
            // dispatcher of the thread creating the command.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _importManagerViewModel                  =  importManagerViewModel;
            _importManagerViewModel.PropertyChanged += importManagerViewModel_PropertyChanged;
        }

        private void importManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName.Equals("IsWorking"))
            {
                // Only IsWorking matters to CanExecute here. The raise goes through
                // InvokeIfRequired on the stored dispatcher, whose thread owns the listening
                // controls.
                Dispatcher.InvokeIfRequired(() =>
                                            {
                                                if(CanExecuteChanged != null)
                                                {
                                                    CanExecuteChanged(this, new EventArgs());
                                                }
                                            });
            }
        }

        #endregion

        #region Interface Implementations

        public void Execute(object parameter)
        {
            // DialogResult is set first, so a listener reacting to IsDone already sees the
            // negative outcome.
            _importManagerViewModel.DialogResult = false;
            _importManagerViewModel.IsDone       = true;
        }

        #endregion
    }
}
