/*
 * Forwards each command invocation to PrivacyAndSecurityViewModel.ExecuteCommand, which picks the
 * action by the string parameter.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainView.PrivacyAndSecurity;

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
        // A non-string parameter throws InvalidCastException here; a null parameter casts to null,
        // which ExecuteCommand ignores.
        _vm.ExecuteCommand((string)parameter);
    }
}
