/*
 * Wraps the view model's ProcessConfirm as a WPF command that is enabled only when the view model
 * reports CanConfirm and is not working. The constructor subscribes to PropertyChanged, and a
 * change to either property raises CanExecuteChanged on the dispatcher captured at construction,
 * so bound buttons evaluate again.
 */
using System;
using System.Windows.Input;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;


namespace FENTATIA.UI.Controls.Import.LoRa.Commands
{
    public class ConfirmCommand : ICommand
    {
        private readonly ImportModuleLoRaSignalViewModel _viewModel;

        public event EventHandler CanExecuteChanged;

        private System.Windows.Threading.Dispatcher _dispatcher { get; }

        public ConfirmCommand(ImportModuleLoRaSignalViewModel viewModel)
        {
            _dispatcher = (Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher);
            _viewModel = viewModel;
            _viewModel.PropertyChanged += _importModuleSignalViewModel_PropertyChanged;
        }

        private void _importModuleSignalViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case nameof(ImportModuleLoRaSignalViewModel.IsWorking):
                case nameof(ImportModuleLoRaSignalViewModel.CanConfirm):
                    _dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
                    break;
            }
        }

        /// <summary>
        /// The checks run in the order null, CanConfirm, IsWorking, and all three must pass. For
        /// example, CanConfirm true with IsWorking true gives false, so confirm stays disabled
        /// while work is running.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_viewModel == null)
            {
                return false;
            }

            if (!_viewModel.CanConfirm)
            {
                return false;
            }

            if (_viewModel.IsWorking)
            {
                return false;
            }

            return true;
        }

        public void Execute(object parameter)
        {
            _viewModel.ProcessConfirm();
        }
    }
}
