/*
 * Command that resets the logs view model it was given when executed. It is always executable, so
 * the bound control stays enabled.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainViewsV2.ViewLogsControl
{
    public class UcViewLogsClearCommand : ICommand
    {
        #region Constructor
        public UcViewLogsClearCommand(UcViewLogsViewModel vm)
        {
            _currentViewModel = vm;
        }
        #endregion

        #region ICommand
        public bool CanExecute(object parameter) { return true; }
        /// <summary>
        /// Never raised, since the enabled state never changes.
        /// </summary>
        public event EventHandler CanExecuteChanged;
        public void Execute(object parameter)
        {
            _currentViewModel.Reset();
        }
        #endregion

        #region Fields
        UcViewLogsViewModel _currentViewModel;
        #endregion
    }
}
