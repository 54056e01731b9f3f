/*
 * Always-executable command that unboxes its parameter to int and passes it to
 * StepEditorViewModel.AddFunction. A null or non-int parameter throws on the cast.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.FxSequence.StepEditor.Commands;
public class AddFunctionCommand : ICommand
{
    public AddFunctionCommand(StepEditorViewModel viewModel)
    {
        _vm = viewModel;
    }

    StepEditorViewModel _vm;

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        _vm.AddFunction((int)parameter);
    }
}
