/*
 * Commits an import already checked by ProcessImportFile, by calling ProcessConfirm on the view
 * model. It is enabled only when the last file import was reported valid through CanConfirm and no
 * work is running. The constructor subscribes to the view model's PropertyChanged so the enabled
 * state is refreshed on the dispatcher thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.Network.Commands
{
    public class ConfirmCommand : ICommand
    {
        #region Constructor(s)

        private readonly ImportModuleSignalViewModel _importModuleSignalViewModel;
        
        public ConfirmCommand(ImportModuleSignalViewModel importModuleSignalViewModel)
        {
            _dispatcher = System.Windows.Application.Current != null
                          ? System.Windows.Application.Current.Dispatcher
                          : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _importModuleSignalViewModel = importModuleSignalViewModel;
            _importModuleSignalViewModel.PropertyChanged += _importModuleSignalViewModel_PropertyChanged;
        }

        private void _importModuleSignalViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsWorking triggers a re-query. ProcessImportFile sets CanConfirm just before
            // IsWorking returns to false, so that later IsWorking change still refreshes the
            // enabled state.
            if (e.PropertyName.Equals("IsWorking"))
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
            if (_importModuleSignalViewModel == null)
            {
                return false;
            }

            if (!_importModuleSignalViewModel.CanConfirm)
            {
                return false;
            }

            if (_importModuleSignalViewModel.IsWorking)
            {
                return false;
            }

            return true;
        }

        public void Execute(object parameter)
        {
            // ProcessConfirm calls the manager synchronously, so the calling thread waits until
            // the confirm step returns.
            _importModuleSignalViewModel.ProcessConfirm();
        }

        #endregion
    }
}
