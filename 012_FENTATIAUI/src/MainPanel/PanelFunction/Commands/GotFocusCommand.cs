/*
 * An ICommand whose CanExecute always returns true and whose Execute does nothing; it only stores
 * the view model it receives.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainPanel.PanelFunction.Commands
{
	public class GotFocusCommand : ICommand
	{
		private readonly MainPanelViewModel _vm;

		public event EventHandler? CanExecuteChanged;

		public GotFocusCommand(MainPanelViewModel vm)
		{
			_vm = vm;
		}

		public bool CanExecute(object? parameter) => true;

		public void Execute(object? parameter) { }
	}
}
