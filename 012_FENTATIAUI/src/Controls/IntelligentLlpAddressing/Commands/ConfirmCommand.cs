/*
 * ConfirmCommand and CancelCommand end a UcIntelligentLlpAddressingViewModel flow by setting flags
 * on it. Confirm sets IsConfirm then IsDone, and cancel sets only IsDone. Each command subscribes
 * to the view model's PropertyChanged when built. When IsWorking changes, each re-raises
 * CanExecuteChanged on the dispatcher it captured, though CanExecute itself checks only that a
 * view model was given.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.IntelligentLlpAddressing.Commands
{
    public class ConfirmCommand : ICommand
    {
        private readonly UcIntelligentLlpAddressingViewModel _intelligentLlpAddressingVm;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        public bool CanExecute(object parameter)
        {
            return _intelligentLlpAddressingVm != null;
        }

        public ConfirmCommand(UcIntelligentLlpAddressingViewModel intelligentLlpAddressingViewModel)
        {
            // Uses the application's dispatcher when a WPF Application exists, and otherwise the
            // dispatcher of the thread that builds the command.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _intelligentLlpAddressingVm = intelligentLlpAddressingViewModel;
            _intelligentLlpAddressingVm.PropertyChanged += _intelligentLlpAddressingViewModel_PropertyChanged;

        }

        private void _intelligentLlpAddressingViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsWorking triggers a re-query. The event goes through the captured dispatcher
            // so that controls bound to the command are told on that dispatcher's thread.
            if (e.PropertyName.Equals("IsWorking"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged.Invoke(this, new EventArgs());
                });
            }
        }
        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // IsConfirm is set first, so anything reacting to IsDone finds the confirmation
            // already in place.
            _intelligentLlpAddressingVm.IsConfirm = true;
            _intelligentLlpAddressingVm.IsDone = true;
        }
    }
    public class CancelCommand : ICommand
    {
        private readonly UcIntelligentLlpAddressingViewModel _intelligentLlpAddressingVm;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_intelligentLlpAddressingVm == null)
                return false;

            return true;
        }

        public CancelCommand(UcIntelligentLlpAddressingViewModel intelligentLlpAddressingViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _intelligentLlpAddressingVm = intelligentLlpAddressingViewModel;
            _intelligentLlpAddressingVm.PropertyChanged += _intelligentLlpAddressingViewModel_PropertyChanged;
        }

        private void _intelligentLlpAddressingViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged.Invoke(this, new EventArgs());
                });
            }
        }
        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // IsConfirm is left untouched, so it keeps whatever value it had before.
            _intelligentLlpAddressingVm.IsDone = true;
        }
    }
}
