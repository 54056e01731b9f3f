/*
 * Forwards a button's string parameter to a detail view model's CmdExexute. CanExecute is true
 * whenever a view model was given. CanExecuteChanged is never raised here, so the command's
 * enabled state does not change after creation.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace FENTATIA.UI.MainPanel.DetailFunction
{
    public class SendDataCommand:ICommand
    {
        public event EventHandler? CanExecuteChanged;
        private readonly DetailFunctionBase vm;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object? parameter)
        {
            if (vm == null)
            {
                return false;
            }

            return true;
        }
        
        public SendDataCommand(DetailFunctionBase vm)
        {
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
           this.vm = vm;
        }

        public void Execute(object? parameter)
        {
            // A non-string parameter fails the cast and throws; a null one is passed on as null.
            vm.CmdExexute((string)parameter);
        }
    }
}
