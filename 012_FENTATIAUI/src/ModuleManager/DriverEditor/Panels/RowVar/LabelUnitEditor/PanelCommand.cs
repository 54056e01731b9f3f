/*
 * A command that is always executable and passes its parameter, cast to string, to
 * PanelCmdExecute; a parameter that is not a string throws InvalidCastException.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.LabelUnitEditor;

public class PanelCommand : ICommand
{
    private readonly LabelUnitEditorViewModel _vm;

    public PanelCommand(LabelUnitEditorViewModel vm)
    {
        _vm = vm;
    }

    public event EventHandler CanExecuteChanged;
    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        _vm.PanelCmdExecute((string)parameter);
    }
}
