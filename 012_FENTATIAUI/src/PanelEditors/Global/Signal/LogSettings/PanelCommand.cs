/*
 * ICommand that forwards every execution to LogSettingsViewModel.PanelCmdExecute, with the
 * parameter as a string. CanExecute always returns true and CanExecuteChanged is never raised, so
 * bound controls stay enabled.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.PanelEditors.Global.Signal.LogSettings
{
    public class PanelCommand : ICommand
    {
        #region Fields

        private readonly LogSettingsViewModel _vm;

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Constructors

        public PanelCommand(LogSettingsViewModel vm)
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
            // A null parameter passes through as null, and a non-string parameter throws
            // InvalidCastException.
            _vm.PanelCmdExecute((string)parameter);
        }

        #endregion
    }
}
