/*
 * Forwards confirmation to the replace-adapter view model's ProcessConfirm. It is enabled only
 * when the view model allows confirming and is not busy. The command subscribes to the view
 * model's PropertyChanged and raises CanExecuteChanged only for "IsWorking" notifications. It does
 * so through the dispatcher captured at construction, which is the Application's dispatcher or the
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
    public class ConfirmCommand : ICommand
    {
        private readonly ReplaceAdapterLoRaViewModel _replaceAdapterLoRaViewModel;
        private System.Windows.Threading.Dispatcher _dispatcher { get; }


        public event EventHandler CanExecuteChanged;

        public ConfirmCommand(ReplaceAdapterLoRaViewModel replaceAdapterLoRaViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _replaceAdapterLoRaViewModel = replaceAdapterLoRaViewModel;
            _replaceAdapterLoRaViewModel.PropertyChanged += _importModuleSignalViewModel_PropertyChanged;
        }

        private void _importModuleSignalViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
                _dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Both conditions must hold. For example, CanConfirm true with IsWorking true gives false,
        /// and only CanConfirm true with IsWorking false gives true. The null check comes first so
        /// that neither property is read through a null reference.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_replaceAdapterLoRaViewModel == null)
                return false;
            if (!_replaceAdapterLoRaViewModel.CanConfirm)
                return false;
            if (_replaceAdapterLoRaViewModel.IsWorking)
                return false;

            return true;
        }

        public void Execute(object parameter)
        {
            _replaceAdapterLoRaViewModel.ProcessConfirm();
        }
    }
}
