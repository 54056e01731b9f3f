/*
 * Always-executable command that passes its parameter, cast to string, to the owning view model's
 * PanelCommand method.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers;

/// <summary>
/// ICommand della classe FunctionManagerBaseViewModel.
/// </summary>
public class PanelCommand : ICommand {

    private readonly FunctionManagerBaseViewModel _vm;

    public event EventHandler CanExecuteChanged;

    public bool CanExecute( object parameter ) {
        return true;
    }

    public PanelCommand( FunctionManagerBaseViewModel fnViewModel ) {
        _vm = fnViewModel;
    }

    public void Execute( object parameter ) {
        // A non-string parameter makes this cast throw InvalidCastException, while a null
        // parameter passes through as a null string.
        _vm.PanelCommand( ( string )parameter );
    }
}
