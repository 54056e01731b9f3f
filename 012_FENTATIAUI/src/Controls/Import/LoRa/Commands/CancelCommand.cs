/*
 * Exposes cancellation of the LoRa import view model as a WPF command that is allowed only while
 * no work is running. The constructor subscribes to the view model's PropertyChanged, and a change
 * to IsWorking or CanConfirm re-raises CanExecuteChanged on the captured dispatcher so that bound
 * controls query CanExecute again.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.LoRa.Commands
{
    public class CancelCommand : ICommand
    {
        private readonly ImportModuleLoRaSignalViewModel _viewModel;

        public event EventHandler CanExecuteChanged;

        private System.Windows.Threading.Dispatcher _dispatcher { get; }

        public CancelCommand(ImportModuleLoRaSignalViewModel viewModel)
        {
            // When there is no Application object, the command falls back to the current thread's
            // dispatcher, so CanExecuteChanged is then marshalled to the thread that built the
            // command.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _viewModel = viewModel;
            _viewModel.PropertyChanged += _importModuleSignalViewModel_PropertyChanged;
        }

        private void _importModuleSignalViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ImportModuleLoRaSignalViewModel.IsWorking):
                case nameof(ImportModuleLoRaSignalViewModel.CanConfirm):
                    _dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
                    break;
            }
        }

        public bool CanExecute(object parameter)
        {
            return _viewModel != null && !_viewModel.IsWorking;
        }

        public void Execute(object parameter)
        {
            _viewModel.ProcessCancel();
        }
    }
}
