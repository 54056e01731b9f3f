using System;
using System.Windows.Input;

namespace FENTATIA.UI.ReportManager
{
	/// <summary>
	/// Routes every panel button to the view model by its command parameter.
	/// </summary>
	public class PanelCommand : ICommand
	{
		private readonly ReportManagerViewModel _vm;

		#region ICommand Members

		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// Command point to ViewModel commands dispatch
		/// </summary>
		/// <param name="vm">View model</param>
		public PanelCommand(ReportManagerViewModel vm)
		{
			// save view model
			_vm = vm;
		}

		/// <summary>
		/// Always enabled, so CanExecuteChanged is never raised.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			return true;
		}

		/// <summary>
		/// Execute Command from ViewModel
		/// </summary>
		/// <param name="parameter"></param>
		public void Execute(object parameter)
		{
			// execute ViewModel command
			_vm.PanelCmdExecute((string)parameter);
		}

		#endregion
	}
}
