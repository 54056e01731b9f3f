/*
 * Forwards check-edit requests to the replace-adapter view model's ProcessCheckEdit. It is enabled
 * only while that view model is not working. The command listens to the view model's
 * PropertyChanged and raises CanExecuteChanged for "IsWorking" or "CanConfirm" changes. It does so
 * through the dispatcher captured at construction, which is the Application's dispatcher or the
 * current thread's.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa.Commands
{
    public class CheckEditCommand : ICommand
    {
        private readonly ReplaceAdapterLoRaViewModel _replaceAdapterLoRaViewModel;
        private System.Windows.Threading.Dispatcher _dispatcher { get; }

        public event EventHandler CanExecuteChanged;

        public CheckEditCommand(ReplaceAdapterLoRaViewModel replaceAdapterLoRaViewModel)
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
            if (_replaceAdapterLoRaViewModel == null)
                return false;
            // CanConfirm plays no part in this result; only IsWorking decides it.
            return !_replaceAdapterLoRaViewModel.IsWorking;
        }

        public void Execute(object parameter)
        {
            // Execute does not check CanExecute itself; it relies on the bound control having
            // honoured it.
            _replaceAdapterLoRaViewModel.ProcessCheckEdit();
        }
    }
}
