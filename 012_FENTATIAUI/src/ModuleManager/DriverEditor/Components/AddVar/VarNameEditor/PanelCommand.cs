/*
 * An ICommand tied to a VarNameViewModel, whose CanExecute returns true for any parameter.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.AddVar.VarNameEditor;

public class PanelCommand : ICommand
{
    private readonly VarNameViewModel _vm;

    public event EventHandler CanExecuteChanged;

    public PanelCommand(VarNameViewModel vm)
    {
        _vm = vm;
    }

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
    }
}
