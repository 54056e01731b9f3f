/*
 * Command that forwards each Execute to a ModuleTemplatesViewModel's PanelCmdExecute, casting the
 * parameter to string. CanExecute always returns true and CanExecuteChanged is never raised, so a
 * bound control stays enabled.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.ModuleTemplates
{
    public class PanelCommand : ICommand
    {
        #region Private Member Variable

        private ModuleTemplatesViewModel _vm;
        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;
        #endregion

        #region Constructor

        public PanelCommand(ModuleTemplatesViewModel vm)
        {
            _vm = vm;
        }
        #endregion

        #region ICommand Members
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A non-string parameter throws InvalidCastException here, while a null parameter is
            // passed on as null.
            _vm.PanelCmdExecute((string)parameter);
        }

        #endregion
    }
}
