/*
 * Always-executable command that casts its parameter to string and passes it to
 * StepEditorViewModel.SequenceListCommand. Null passes through, and a non-string throws.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.FxSequence.StepEditor.Commands;

public class SequenceListCommand : ICommand
{
    public SequenceListCommand(StepEditorViewModel viewModel)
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
        _vm.SequenceListCommand((string)parameter);
    }
}
