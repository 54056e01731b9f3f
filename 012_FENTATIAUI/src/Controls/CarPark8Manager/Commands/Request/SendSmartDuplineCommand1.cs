namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Request
{
	using System;
	using System.ComponentModel;
	using FENTATIA.Model.Installation;
	using FENTATIA.Model.Tasks;
	using FENTATIA.Model.Tasks.V2;
	using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;

	/// <summary>
	/// SendSmartDuplineCommand1 command used when the user sends the first smart Dupline frame
	/// </summary>
	public class SendSmartDuplineCommand1 : System.Windows.Input.ICommand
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
		/// Depends only on the connection. The frame comes from the first set of input fields, not
		/// from checked sensors.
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
		/// Initializes a new instance of the <see cref="SendSmartDuplineCommand1"/> class.
		/// </summary>
		/// <param name="carParkDiagnosticManagerViewModel">The car park diagnostic manager view model.</param>
		public SendSmartDuplineCommand1(UcCarPark8ViewModel carParkDiagnosticManagerViewModel)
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
			if (e.PropertyName.Equals("IsControllerConnected"))
			{
				// There may be no subscriber, so the event is null-checked before raising.
				if (CanExecuteChanged != null)
				{
					CanExecuteChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Sends the first smart Dupline frame
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		public void Execute(object parameter)
		{
			// First field set: network SdNetwork1, then SdData11 to SdData15 in that order.
			// SendSmartDuplineCommand2 passes the second set to the same factory.
			var startPara = TaskParameterFactory.GetStartParametersV8SendSmartDuplineCommand(
				_ucCarPark8ViewModel.SdNetwork1,
				_ucCarPark8ViewModel.SdData11,
				_ucCarPark8ViewModel.SdData12,
				_ucCarPark8ViewModel.SdData13,
				_ucCarPark8ViewModel.SdData14,
				_ucCarPark8ViewModel.SdData15);
			// The task is started before the flag is set, so the flag stays unset if Start throws.
			TasksHolder.Instance.RemoteSmart.Start(startPara);

			// Both frame commands set this same flag, so it does not say which frame was sent.
			_ucCarPark8ViewModel.ActivityStatus.IsSmartDuplineFrame = true;
		}
		#endregion

		#region PROPERTIES
		private Installation CurrInstallation
		{
			get { return Installation.GetInstance(); }
		}
		#endregion
	}
}
