/*
 * Command the live editor view model holds as PanelCmd; it keeps a reference to that view model,
 * and CanExecute always returns true.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.BaseLiveEditor
{
    public class PanelCommand : ICommand
    {
        private readonly LiveEditorBaseViewModel _vm;

        #region ICommand

        public event EventHandler CanExecuteChanged;

        public PanelCommand(LiveEditorBaseViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
        }

        #endregion
    }
}
