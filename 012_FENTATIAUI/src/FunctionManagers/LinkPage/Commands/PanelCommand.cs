/*
 * ICommand that forwards a string parameter to the owning link page's PanelCommand; CanExecute
 * always returns true.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.LinkPage.Commands;

public class PanelCommand(LinkPageViewModelBase fnViewModel) : ICommand
{
    private readonly LinkPageViewModelBase _vm = fnViewModel;

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        // The parameter must be a string or null; any other type throws on the cast.
        _vm.PanelCommand((string)parameter);
    }
}
