/*
 * ICommand bound by the legacy command view model. It captures a dispatcher at construction and
 * reports CanExecute as true whenever a view model was supplied. Execute reads the view model's
 * CurrentFunction and returns without sending anything.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using Application = System.Windows.Application;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.LegacyFunction
{
    public class SendDataCommand : ICommand
    {
        #region Fields

        private readonly UcLegacyCommandViewModel _ucViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Methods

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            return _ucViewModel != null;
        }

        public SendDataCommand(UcLegacyCommandViewModel ucViewModel)
        {
            // Prefers the running Application's dispatcher and falls back to the dispatcher of the
            // constructing thread.
            _dispatcher = Application.Current != null
                ? Application.Current.Dispatcher
                : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {
            var selectedFunction = _ucViewModel.CurrentFunction;

            return;
        }

        #endregion
    }
}
