/*
 * Cancels the network module-signal import by calling ProcessCancel on the
 * ImportModuleSignalViewModel, and is disabled while that view model is working. The constructor
 * subscribes to the view model's PropertyChanged, and changes to IsWorking or CanConfirm raise
 * CanExecuteChanged through the dispatcher so bound buttons update on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.Network.Commands
{
    public class CancelCommand : ICommand
    {
        #region Constructor(s)

        private readonly ImportModuleSignalViewModel _importModuleSignalViewModel;

        public CancelCommand(ImportModuleSignalViewModel importModuleSignalViewModel)
        {
            // Uses the running WPF Application's dispatcher, or the current thread's dispatcher
            // when no Application object exists.
            _dispatcher = System.Windows.Application.Current != null
                          ? System.Windows.Application.Current.Dispatcher
                          : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _importModuleSignalViewModel = importModuleSignalViewModel;
            _importModuleSignalViewModel.PropertyChanged += _importModuleSignalViewModel_PropertyChanged;
        }

        private void _importModuleSignalViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // CanConfirm plays no part in CanExecute here; its change only triggers an extra
            // re-query.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("CanConfirm"))
            {
                _dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); });
            }
        }

        #endregion

        #region Event(s) Handler(s)

        public event EventHandler CanExecuteChanged;

        private System.Windows.Threading.Dispatcher _dispatcher { get; }
        #endregion

        #region Methods

        public bool CanExecute(object parameter)
        {
            if (_importModuleSignalViewModel == null) { return false; }

            if (_importModuleSignalViewModel.IsWorking) { return false; }

            return true;
        }

        public void Execute(object parameter)
        {
            // ProcessCancel sets IsDone and releases the progress event subscription.
            _importModuleSignalViewModel.ProcessCancel();
        }

        #endregion
    }
}
