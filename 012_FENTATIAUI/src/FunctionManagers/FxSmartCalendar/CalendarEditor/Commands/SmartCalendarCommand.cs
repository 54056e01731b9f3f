/*
 * Button command that passes its parameter, cast to string, to the editor's
 * SmartCalendarExecuteCommand; a non-string parameter throws InvalidCastException, and CanExecute
 * is always true.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor.Commands;

public class SmartCalendarCommand : ICommand
{
	private readonly CalendarEditorViewModel _vm;

	public event EventHandler CanExecuteChanged;

	public SmartCalendarCommand(CalendarEditorViewModel viewModel)
	{
		_vm = viewModel;
	}

	public bool CanExecute(object parameter)
	{
		return true;
	}

	public void Execute(object parameter)
	{
		_vm.SmartCalendarExecuteCommand((string)parameter);
	}
}
