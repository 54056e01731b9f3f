/*
 * Command that calls SendToController on its Tc table view model and then sets that view model's
 * IsDone flag. It can execute whenever a view model was given.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveTableTc
{

	public class CloseAndSendCommand : ICommand
	{
		private FnLiveSmartLightTableTcViewModel _vm;
		public event EventHandler CanExecuteChanged;
		public CloseAndSendCommand(FnLiveSmartLightTableTcViewModel vm)
		{
			_vm = vm;
		}

		public bool CanExecute(object parameter)
		{
			return _vm != null;
		}

		public void Execute(object parameter)
		{
			_vm.SendToController();
			_vm.IsDone = true;
		}
	}
}
