/*
 * Connects bound project-panel controls to ProjectViewModel. Execute casts its parameter to string
 * and passes it to PanelCmdExecute, which drops empty commands. CanExecute accepts every
 * parameter.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MultiProject.Project
{
    public class PanelCommand : ICommand
    {
        private readonly ProjectViewModel _vm;

        #region Event

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Constructor

        public PanelCommand(ProjectViewModel vm)
        {
            _vm = vm;
        }

        #endregion

        #region ICommand
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A parameter that is not a string makes this cast throw before the view model is
            // reached.
            _vm.PanelCmdExecute((string) parameter);
        }

        #endregion
    }
}
