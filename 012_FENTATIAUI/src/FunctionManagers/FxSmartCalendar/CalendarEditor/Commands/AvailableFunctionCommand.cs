/*
 * Button command that passes its parameter, cast to string, to the editor's
 * AvailableFunctionExecuteCommand; a non-string parameter throws InvalidCastException, and
 * CanExecute is always true.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor.Commands;

public class AvailableFunctionCommand : ICommand
{
	private readonly CalendarEditorViewModel _vm;

	public event EventHandler CanExecuteChanged;

	public AvailableFunctionCommand(CalendarEditorViewModel viewModel)
	{
		_vm = viewModel;
	}

	public bool CanExecute(object parameter)
	{
		return true;
	}

	public void Execute(object parameter)
	{
		_vm.AvailableFunctionExecuteCommand((string)parameter);
	}
}
