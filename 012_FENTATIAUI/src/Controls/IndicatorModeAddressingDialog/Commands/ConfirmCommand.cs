/*
 * Ends the indicator-mode addressing dialog as accepted, by setting the view model's IsConfirm and
 * then IsDone. Like the cancel command, it captures the application dispatcher, or the current one
 * when there is no Application. It raises CanExecuteChanged on that thread whenever the view model
 * reports an "IsWorking" change. CanExecute is true whenever a view model was supplied.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.IndicatorModeAddressingDialog.Commands
{
    public class ConfirmCommand : ICommand
    {
        private readonly UcIndicatorModeAddressingDialogViewModel _intelligentLlpAddressingVm;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            return  _intelligentLlpAddressingVm != null;
        }

        public ConfirmCommand(UcIndicatorModeAddressingDialogViewModel intelligentLlpAddressingViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _intelligentLlpAddressingVm = intelligentLlpAddressingViewModel;
            _intelligentLlpAddressingVm.PropertyChanged += _intelligentLlpAddressingViewModel_PropertyChanged;
        }

        private void _intelligentLlpAddressingViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // PropertyName is compared by exact, case-sensitive string match, so a renamed
            // property would stop the requery.
            if (e.PropertyName.Equals("IsWorking"))
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
        }

        public void Execute(object parameter)
        {
            // IsConfirm is set before IsDone, so any handler reacting to IsDone already sees the
            // dialog as confirmed.
            _intelligentLlpAddressingVm.IsConfirm = true;
            _intelligentLlpAddressingVm.IsDone = true;
        }

    }
}
