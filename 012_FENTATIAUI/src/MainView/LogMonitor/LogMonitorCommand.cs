/*
 * Routes a bound command by parameter type: a string goes to the view model's ExecutePanelCmd, a
 * boxed int goes to ExecuteFindElement, and anything else, null included, does nothing; CanExecute
 * is always true and CanExecuteChanged is never raised.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainView.LogMonitor
{
    public class LogMonitorCommand : ICommand
    {
        private LogMonitorViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public LogMonitorCommand(LogMonitorViewModel viewModel)
        {
            _vm = viewModel;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            var p = parameter as string;
            if (p != null)
            {
                _vm.ExecutePanelCmd((string)parameter);
            }
            else if (parameter is int)
            {
                var id = (int)parameter;
                _vm.ExecuteFindElement(id);
            }
        }
    }
}
