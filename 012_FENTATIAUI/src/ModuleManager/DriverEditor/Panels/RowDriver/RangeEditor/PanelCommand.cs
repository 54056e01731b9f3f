/*
 * Routes the range editor's panel command to RangeEditorViewModel.PanelCmdExecute, casting the
 * command parameter to a string; CanExecute always returns true.
 */
using System.Windows.Input;
using System;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver.RangeEditor;

public class PanelCommand : ICommand
{
    private readonly RangeEditorViewModel _vm;

    public event EventHandler CanExecuteChanged;

    public PanelCommand(RangeEditorViewModel vm) => _vm = vm;

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter) => _vm.PanelCmdExecute((string)parameter);
}
