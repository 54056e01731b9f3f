/*
 * Forwards each command invocation, with its parameter cast to string, to ExecuteCommand on the
 * view model given at construction; CanExecute always returns true.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainView.PrivacyAndSecurityOld;

public class PanelCommand : ICommand
{
    private readonly PrivacyAndSecurityViewModel _vm;

    public event EventHandler CanExecuteChanged;
        
    public bool CanExecute(object parameter)
    {
        return true;
    }

    public PanelCommand(PrivacyAndSecurityViewModel fnViewModel)
    {
        _vm = fnViewModel;
    }
    public void Execute(object parameter)
    {
        // A non-string parameter throws InvalidCastException at this cast.
        _vm.ExecuteCommand((string)parameter);
    }
}
