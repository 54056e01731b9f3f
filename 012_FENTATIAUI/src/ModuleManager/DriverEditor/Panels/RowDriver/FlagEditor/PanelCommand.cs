/*
 * Routes the flag editor's panel command to FlagEditorViewModel.PanelCmdExecute, casting the
 * command parameter to a string; CanExecute always returns true.
 */
using System.Windows.Input;
using System;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver.FlagEditor;

public class PanelCommand : ICommand
{
    private readonly FlagEditorViewModel _vm;

    public event EventHandler CanExecuteChanged;

    public PanelCommand(FlagEditorViewModel vm) => _vm = vm;

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter) => _vm.PanelCmdExecute((string)parameter);
}
