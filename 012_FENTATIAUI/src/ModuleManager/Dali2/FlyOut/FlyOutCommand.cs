/*
 * An always-executable ICommand that casts its parameter to string and hands it to the owning
 * fly-out's PanelCmdExecute.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.Dali2.FlyOut;

public class FlyOutCommand : ICommand
{
    public event EventHandler CanExecuteChanged;
    private readonly FlyOutBaseViewModel _vm;

    public FlyOutCommand(FlyOutBaseViewModel vm)
    {
        _vm = vm;
    }

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        // A non-string parameter makes the cast throw; null passes through and is ignored
        // downstream.
        _vm.PanelCmdExecute((string)parameter);
    }
}
