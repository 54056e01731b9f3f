/*
 * Command that calls SendToController on its sequence-step view model and then sets that view
 * model's IsDone flag. It can execute whenever a view model was given.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveStepSequence
{

	public class CloseAndSendCommand : ICommand
	{
		private FnLiveSmartLightSeqViewModel _vm;
		public event EventHandler CanExecuteChanged;
		public CloseAndSendCommand(FnLiveSmartLightSeqViewModel vm)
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
