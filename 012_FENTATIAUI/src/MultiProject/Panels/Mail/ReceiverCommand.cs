/*
 * ICommand that is always enabled and passes its parameter, cast to string, on to
 * PanelMailViewModel.ReceiverCmdExecute.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MultiProject.Panels.Mail;

public class ReceiverCommand : ICommand
{
    public event EventHandler CanExecuteChanged;
           
    private readonly PanelMailViewModel _vm;
           
    public ReceiverCommand(PanelMailViewModel vm)
    {
        _vm = vm;
    }

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        // A parameter that is not a string throws InvalidCastException here, while a null
        // parameter passes through and does nothing.
        _vm.ReceiverCmdExecute((string)parameter);
    }
}
