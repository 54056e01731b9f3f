using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainView.Commands
{
    /// <summary>
    /// Passes the command parameter on to the main view model. CanExecute is always true, so
    /// CanExecuteChanged is never raised, and the warning for it is suppressed.
    /// </summary>
    public class ControllerCommand : ICommand
    {
        #region fields
        private readonly MainViewViewModel _vm;
        #endregion

        #region events
        #pragma warning disable 67
        /// <summary>
        /// Implementation of the interface member.
        /// </summary>
        public event EventHandler CanExecuteChanged;
        #pragma warning restore 67
        #endregion

        #region methods
        /// <summary>
        /// Implementation of the interface member.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }
        #endregion

        #region  constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="vm"></param>
        public ControllerCommand(MainViewViewModel vm)
        {
            _vm = vm;
        }
        #endregion

        #region methods
        /// <summary>
        /// Implementation of the interface member.
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // A parameter that is not a string throws InvalidCastException. A null parameter is
            // passed on as null.
            _vm.ControllerCmdExecute((string)parameter);
        }
        #endregion
    }

}
