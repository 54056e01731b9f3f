/*
 * Provides the ICommand object for the fast display template's view model, keeping a reference to
 * that view model and a dispatcher chosen at construction; CanExecute reports true exactly when a
 * view model was supplied.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.FastDisplayFunction
{
    public class SendDataCommand : ICommand
    {
        #region Private Members

        private readonly UcFastDisplayCommandViewModel _ucViewModel;
        /// <summary>
        /// Chosen once in the constructor and exposed only through the Dispatcher property.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion
        #region Properties

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #endregion
        #region Command Interface

        public bool CanExecute(object parameter)
        {
            // A null view model is the only case that makes the command report itself unavailable.
            if (_ucViewModel == null)
            {
                return false;
            }

            return true;
        }
        
        public SendDataCommand(UcFastDisplayCommandViewModel ucViewModel)
        {
            // Falls back to the constructing thread's dispatcher when no WPF Application object
            // exists.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {
        }
        #endregion
    }
}
