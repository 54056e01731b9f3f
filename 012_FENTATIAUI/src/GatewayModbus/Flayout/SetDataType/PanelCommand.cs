/*
 * Adapts a bound ICommand to the set data type view model; it is always enabled and casts its
 * parameter to string before use.
 */
namespace FENTATIA.UI.GatewayModbus.Flayout.SetDataType;

using System;
using System.Windows.Input;

public class PanelCommand : ICommand
{
	private readonly FlayoutSetDataTypeViewModel _vm;

	public event EventHandler? CanExecuteChanged;

	public PanelCommand(FlayoutSetDataTypeViewModel vm)
	{
		_vm = vm;
	}

	public bool CanExecute(object? parameter)
	{
		return true;
	}

	public void Execute(object? parameter)
	{
		_vm.PanelCmdExecute((string)parameter);
	}
}
