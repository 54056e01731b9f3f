using System;
using System.Windows.Input;

namespace FENTATIA.UI.PanelEditors.ActionPanels
{
	/// <summary>
	/// Is the <see cref="ActionPanelViewModel"/> command. 
	/// </summary>
	public class ActionPanelCommand : ICommand
	{
		private readonly ActionPanelViewModel _vm;

		/// <summary> This Event has no realization. </summary>
		public event EventHandler CanExecuteChanged;

		/// <summary> There is no need in implementation of this function as command can be always executed. </summary>
		/// <param name="parameter"> The command parameter. </param>
		/// <returns> True always. </returns>
		public bool CanExecute(object parameter)
		{
			return true;
		}

		/// <summary> This Command is calling the PanelCmdExecute method in view model class. </summary>
		/// <param name="vm"> Is <see cref="ActionPanelViewModel"/> object. </param>
		public ActionPanelCommand(ActionPanelViewModel vm)
		{
			// The view model is stored without a null check, so Execute throws if it was given
			// null.
			_vm = vm;
		}

		/// <summary>
		/// Command execution method.
		/// </summary>
		/// <param name="parameter"> The command parameter. </param>
		public void Execute(object parameter)
		{
			// The parameter is ignored; every execution runs the same view-model method.
			_vm.PanelCmdExecute();
		}
	}
}
