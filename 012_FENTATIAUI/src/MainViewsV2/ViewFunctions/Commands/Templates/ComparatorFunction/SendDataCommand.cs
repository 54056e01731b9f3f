/*
 * Implements a WPF ICommand for the comparator panel, holding the view model it was built with and
 * a dispatcher chosen at construction. CanExecute returns false only when that view model is null.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ComparatorFunction
{
    public class SendDataCommand : ICommand
    {
        private readonly UcComparatorCommandViewModel _ucViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get
            {
                return _dispatcher;
            }
        }

        public bool CanExecute(object parameter)
        {
            if (_ucViewModel == null)
            {
                return false;
            }

            return true;
        }

        public SendDataCommand(UcComparatorCommandViewModel ucViewModel)
        {
            // Application.Current is null when no WPF Application object exists, so the dispatcher
            // of the thread running this constructor is used instead.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {
            var function = _ucViewModel.CurrentFunction;
        }
    }
}
