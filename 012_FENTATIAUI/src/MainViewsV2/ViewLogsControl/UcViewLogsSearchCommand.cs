/*
 * Command exposed by the logs view model as its search action; it is always executable and keeps
 * the view model it was constructed with.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainViewsV2.ViewLogsControl
{
    public class UcViewLogsSearchCommand : ICommand
    {
        #region Constructor
        public UcViewLogsSearchCommand(UcViewLogsViewModel vm)
        {
            _currentViewModel = vm;
        }
        #endregion

        #region ICommand
        public bool CanExecute(object parameter) { return true; }
        public event EventHandler CanExecuteChanged;
        public void Execute(object parameter)
        {
        }
        #endregion

        #region Fields
        UcViewLogsViewModel _currentViewModel;
        #endregion

    }
}
