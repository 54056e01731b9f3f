/*
 * Wraps a single view model call as a WPF command. Executing it forces the selected item, as on a
 * got-focus event. CanExecute always returns true.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands
{
    public class ForceSelectedItemCommand : ICommand
    {
        private readonly UcFunctionViewModel _ucFunctionViewModel;
        public ForceSelectedItemCommand(UcFunctionViewModel ucFunctionViewModel)
        {
            // Uses the application's dispatcher when Application.Current exists, and the current
            // thread's dispatcher otherwise.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucFunctionViewModel = ucFunctionViewModel;
        }
        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }
        public void Execute(object parameter)
        {
            _ucFunctionViewModel.ForceSelectedItemFromGotFocus();
        }

        #endregion
    }
}
