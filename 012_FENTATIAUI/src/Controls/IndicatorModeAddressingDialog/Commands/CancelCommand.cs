/*
 * Closes the indicator-mode addressing dialog without confirming, by setting the view model's
 * IsDone. The constructor takes the application dispatcher, or the current thread's dispatcher
 * when no Application exists, and subscribes to the view model's PropertyChanged. An "IsWorking"
 * change then raises CanExecuteChanged on that dispatcher's thread. CanExecute only checks that a
 * view model was supplied.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.IndicatorModeAddressingDialog.Commands
{
    public class CancelCommand : ICommand
    {
        private readonly UcIndicatorModeAddressingDialogViewModel _intelligentLlpAddressingVm;

        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;


        public bool CanExecute(object parameter)
        {
            if (_intelligentLlpAddressingVm == null)
                return false;

            return true;
        }

        public CancelCommand(UcIndicatorModeAddressingDialogViewModel intelligentLlpAddressingViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _intelligentLlpAddressingVm = intelligentLlpAddressingViewModel;
            _intelligentLlpAddressingVm.PropertyChanged += _intelligentLlpAddressingViewModel_PropertyChanged;
        }

        private void _intelligentLlpAddressingViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Going through the dispatcher keeps WPF's requery on the UI thread even when
            // IsWorking is changed from a worker thread.
            if (e.PropertyName.Equals("IsWorking"))
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
        }


        public void Execute(object parameter)
        {
            // IsConfirm is left unchanged (false since the view model's constructor), so code
            // watching IsDone can tell a cancel from a confirm.
            _intelligentLlpAddressingVm.IsDone = true;
        }
    }
}
