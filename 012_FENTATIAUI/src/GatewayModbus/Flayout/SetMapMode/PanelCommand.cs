/*
 * Adapts a bound ICommand to the set map mode view model; it is always enabled and casts its
 * parameter to string before use.
 */
namespace FENTATIA.UI.GatewayModbus.Flayout.SetMapMode;

using System;
using System.Windows.Input;

public class PanelCommand : ICommand
{
	private readonly FlayoutSetMapModeViewModel _vm;

	public event EventHandler? CanExecuteChanged;

	public PanelCommand(FlayoutSetMapModeViewModel vm)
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
