/*
 * Command that always reports it can run and, when executed, has the given TcpPortViewModel run
 * PanelCmdExecute.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.Generic.TcpPort;

public class PanelCommand : ICommand
{
    private readonly TcpPortViewModel _vm;

    public PanelCommand(TcpPortViewModel vm) => _vm = vm;

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter) => _vm.PanelCmdExecute();

    public event EventHandler CanExecuteChanged;
}
