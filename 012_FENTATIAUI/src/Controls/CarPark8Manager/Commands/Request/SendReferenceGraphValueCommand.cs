namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Request
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Threading;
	using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;
	using IModule = FENTATIA.Model.Interfaces.IModule;

	/// <summary>
	/// SendReferenceGraphValueCommand command used when the user sends the reference graph values
	/// </summary>
	public class SendReferenceGraphValueCommand : ICommand
	{
		#region CLASS MEMBERS
		private readonly UcCarPark8ViewModel _ucCarPark8ViewModel;
		#endregion

		#region EVENTS
		public event EventHandler CanExecuteChanged;
		#endregion

		#region PROPERTIES
		#endregion

		#region METHODS

		/// <summary>
		/// Depends only on the connection, not on which modules are checked.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			if (_ucCarPark8ViewModel == null)
			{
				return false;
			}

			return _ucCarPark8ViewModel.IsControllerConnected;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SendReferenceGraphValueCommand"/> class.
		/// </summary>
		/// <param name="carParkDiagnosticManagerViewModel">The car park diagnostic manager view model.</param>
		public SendReferenceGraphValueCommand(UcCarPark8ViewModel carParkDiagnosticManagerViewModel)
		{
			_ucCarPark8ViewModel = carParkDiagnosticManagerViewModel;

			// The view model holds this command through the handler until DeregisterEvents is
			// called.
			_ucCarPark8ViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
		}

		/// <summary>
		/// Deregisters the events.
		/// </summary>
		public void DeregisterEvents()
		{
			_ucCarPark8ViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
		}

		/// <summary>
		/// Handles the PropertyChanged event of the CarParkDiagnosticManagerViewModel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Raised on the thread that raised PropertyChanged; there is no dispatcher hop as in
			// the row commands.
			if (e.PropertyName.Equals("IsControllerConnected"))
			{
				CanExecuteChanged?.Invoke(this, new EventArgs());
			}
		}

		/// <summary>
		/// Called when [command].
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		public void Execute(object parameter)
		{
			// Needs at least one checked module; with none checked nothing is sent.
			// The as cast yields null when the entry is not an IModule.
			if (!_ucCarPark8ViewModel.CheckedModules.Any())
			{
				return;
			}

			var module = _ucCarPark8ViewModel.CurrInstallation[_ucCarPark8ViewModel.CheckedModules[0].Id] as IModule;
			// ToList copies the current values, so later edits to ReferenceGraphValues do not
			// change this list.
			var iListCharData = _ucCarPark8ViewModel.ReferenceGraphValues.ToList();
			var startPara = TaskParameterFactory.GetStartParametersV8SendReference(module);
		}
		#endregion
	}
}
