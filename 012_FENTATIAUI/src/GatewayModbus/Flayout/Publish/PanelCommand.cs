/*
 * Adapts a bound ICommand to the publish flyout view model; it is always enabled and casts its
 * parameter to string before use.
 */
namespace FENTATIA.UI.GatewayModbus.Flayout.Publish;

using System;
using System.Windows.Input;

public class PanelCommand : ICommand
{
	private readonly FlyoutPublishViewModel _vm;

	public event EventHandler? CanExecuteChanged;

	public PanelCommand(FlyoutPublishViewModel vm)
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
