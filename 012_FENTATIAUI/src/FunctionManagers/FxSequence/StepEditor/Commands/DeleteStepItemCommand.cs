/*
 * Always-executable command that unboxes its parameter to int and passes it to
 * StepEditorViewModel.DeleteStepItem. A null or non-int parameter throws on the cast.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.FxSequence.StepEditor.Commands;

public class DeleteStepItemCommand : ICommand
{
    StepEditorViewModel _vm;
    public DeleteStepItemCommand(StepEditorViewModel viewModel)
    {
        _vm = viewModel;
    }

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        _vm.DeleteStepItem((int)parameter);
    }
}
