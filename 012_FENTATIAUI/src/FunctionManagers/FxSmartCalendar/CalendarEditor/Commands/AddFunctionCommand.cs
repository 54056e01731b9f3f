/*
 * Button command that calls the editor's AddFunction with the parameter unboxed as int, so a null
 * or non-int parameter throws; CanExecute is always true.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor.Commands;

public class AddFunctionCommand : ICommand
{
	private readonly CalendarEditorViewModel _vm;

	public event EventHandler CanExecuteChanged;

	public AddFunctionCommand(CalendarEditorViewModel viewModel)
	{
		_vm = viewModel;
	}

	public bool CanExecute(object parameter)
	{
		return true;
	}

	public void Execute(object parameter)
	{
		_vm.AddFunction((int)parameter);
	}
}
