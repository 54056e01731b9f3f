/*
 * Command object for the multigate command view, holding the multigate view model it was created
 * with and a dispatcher. The dispatcher comes from the application or, without one, from the
 * creating thread. CanExecute reports only whether a view model was supplied.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.MultigateFunction
{
    public class SendDataCommand : ICommand
    {
        #region CANEXECUTE EVENT

        public event EventHandler CanExecuteChanged;

        #endregion

        #region PROPERTIES

        private readonly UcMultigateCommandViewModel _ucViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #endregion

        #region CAN EXECUTE

        /// <summary>
        /// The view model field is readonly, so this result stays fixed for the command's lifetime.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_ucViewModel == null)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region CYCLE

        public SendDataCommand(UcMultigateCommandViewModel ucViewModel)
        {
            // Captured once at construction; with no Application object, the creating thread's
            // dispatcher is used.
            _dispatcher = Application.Current?.Dispatcher ?? System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        #endregion

        #region COMMAND EXECUTE

        public void Execute(object parameter)
        {
            var currFunction = _ucViewModel.CurrentFunction;
        }
        #endregion
    }
}
