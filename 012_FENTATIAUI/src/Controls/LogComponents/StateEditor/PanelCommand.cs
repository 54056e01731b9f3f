/*
 * Passes each command execution to the state editor view model: the parameter is cast to a string
 * and handed to PanelCmdExecute, and CanExecute always returns true.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.LogComponents.StateEditor
{
    public class PanelCommand : ICommand
    {
        private readonly StateEditorViewModel _vm;

        #region Constructor

        public PanelCommand(StateEditorViewModel vm)
        {
            _vm = vm;
        }

        #endregion

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _vm.PanelCmdExecute((string)parameter);
        }

        #endregion
    }
}
