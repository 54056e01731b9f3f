/*
 * ICommand that forwards a row index to the owning link page's CommandRowDelete; CanExecute always
 * returns true.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.LinkPage.Commands;


public class CommandRowDelete(LinkPageViewModelBase fnViewModel) : ICommand
{
    private readonly LinkPageViewModelBase _vm = fnViewModel;

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        // The parameter must be a boxed int; a null or other type throws on the cast.
        _vm.CommandRowDelete((int)parameter);
    }
}
