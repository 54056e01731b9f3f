/*
 * An always-executable ICommand that passes its parameter as a string to
 * GearViewModel.LinkCommand.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Cmds;

public class LinkCommand : ICommand
{
    public event EventHandler CanExecuteChanged;
    private readonly GearViewModel _vm;

    public LinkCommand(GearViewModel vm)
    {
        _vm = vm;
    }

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        // A non-string parameter makes the cast throw; null is passed on unchanged.
        _vm.LinkCommand((string)parameter);
    }
}
