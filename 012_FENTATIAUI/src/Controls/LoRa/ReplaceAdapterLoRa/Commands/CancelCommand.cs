/*
 * Forwards a cancel request to the replace-adapter view model's ProcessCancel, and is enabled only
 * while that view model is not working. The dispatcher is captured once, from the Application or
 * else the current thread. CanExecuteChanged is raised on that thread when the view model reports
 * an "IsWorking" or "CanConfirm" change.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa.Commands
{
    public class CancelCommand : ICommand
    {
        private readonly ReplaceAdapterLoRaViewModel _replaceAdapterLoRaViewModel;
        private System.Windows.Threading.Dispatcher _dispatcher { get; }

        public event EventHandler CanExecuteChanged;

        public CancelCommand(ReplaceAdapterLoRaViewModel replaceAdapterLoRaViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _replaceAdapterLoRaViewModel = replaceAdapterLoRaViewModel;
            _replaceAdapterLoRaViewModel.PropertyChanged += _importModuleSignalViewModel_PropertyChanged;
        }

        private void _importModuleSignalViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("CanConfirm"))
                _dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
        }

        public bool CanExecute(object parameter)
        {
            // The null check comes first so that IsWorking is never read through a null reference.
            if (_replaceAdapterLoRaViewModel == null)
                return false;
            // Example: while an import sets IsWorking to true, this returns false and the bound
            // button is disabled.
            return !_replaceAdapterLoRaViewModel.IsWorking;
        }

        public void Execute(object parameter)
        {
            _replaceAdapterLoRaViewModel.ProcessCancel();
        }
    }
}
