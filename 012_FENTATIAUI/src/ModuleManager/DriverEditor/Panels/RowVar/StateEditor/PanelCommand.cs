/*
 * Forwards each invocation to the StateEditorViewModel given at construction; CanExecute always
 * returns true and this class never raises CanExecuteChanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.StateEditor
{
    public class PanelCommand : ICommand
    {
        private readonly StateEditorViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public PanelCommand(StateEditorViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A non-string parameter throws InvalidCastException here, while null reaches
            // PanelCmdExecute as null.
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
