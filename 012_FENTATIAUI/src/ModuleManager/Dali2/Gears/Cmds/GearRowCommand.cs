/*
 * An ICommand that passes a row number to GearViewModel.ExecuteRowCmd; it can execute whenever a
 * view model was supplied.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Cmds;

public class GearRowCommand : ICommand
{
    public event EventHandler CanExecuteChanged;
    private GearViewModel _vm;

    public GearRowCommand(GearViewModel vm)
    {
        _vm = vm;
    }

    public bool CanExecute(object parameter)
    {
        return _vm != null;
    }

    public void Execute(object parameter)
    {
        // The parameter must be a boxed int; null or any other type makes the unboxing cast throw.
        _vm.ExecuteRowCmd((int)parameter);
    }
}
