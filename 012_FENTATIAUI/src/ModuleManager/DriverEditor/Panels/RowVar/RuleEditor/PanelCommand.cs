/*
 * Routes a bound command to RuleEditorViewModel.PanelCmdExecute, using the command parameter as
 * the command name, such as "Open" or "Delete".
 */
#region Using

using System;
using System.Windows.Input;

#endregion


namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.RuleEditor
{
    public class PanelCommand : ICommand
    {
        private readonly RuleEditorViewModel _vm;
        // Events
        public event EventHandler CanExecuteChanged;

        #region Constructor
        
        public PanelCommand(RuleEditorViewModel vm)
        {
            _vm = vm;
        }

        #endregion

        #region Interface Members

        #region Public ICommand Members

        /// <summary>
        /// Always true, so this command never disables the control bound to it.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A non-string parameter throws InvalidCastException here. A null parameter reaches
            // PanelCmdExecute, which ignores it.
            _vm.PanelCmdExecute((string)parameter);
        }

        #endregion // Public ICommand Members

        #endregion // Interface Members
    }
}
