/*
 * Adapts ICommand for bindings. Execute casts the command parameter to string and passes it to the
 * owning MultiProjectViewModel's PanelCmdExecute. CanExecute reports true for every parameter.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MultiProject
{
    public class PanelCommand : ICommand
    {
        private readonly MultiProjectViewModel _vm;

        #region Event

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Constructor

        public PanelCommand(MultiProjectViewModel vm)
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
            // A non-string parameter makes this cast throw; a null parameter passes through as
            // null.
            _vm.PanelCmdExecute((string) parameter);
        }

        #endregion
    }
}
