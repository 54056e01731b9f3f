namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Request
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Linq;
	using FENTATIA.ObjectModel.Interfaces;
	using FENTATIA.Localization;
	using FENTATIA.Model.Configurations;
	using FENTATIA.Model.Installation;
	using FENTATIA.Model.Interfaces;
	using FENTATIA.Model.Tasks.V2;
	using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;
	using Keys = FENTATIA.Localization.Keys;

	/// <summary>
	/// CalibrateSensorCommand command used when the user calibrates the checked sensors
	/// </summary>
	public class CalibrateSensorCommand : System.Windows.Input.ICommand
	{
		#region CLASS MEMBERS
		private readonly UcCarPark8ViewModel _ucCarPark8ViewModel;
		#endregion

		#region EVENTS
		public event EventHandler CanExecuteChanged;
		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Needs at least one checked module and a connected controller.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			if (_ucCarPark8ViewModel == null)
			{
				return false;
			}

			return _ucCarPark8ViewModel.CheckedModules.Any() && _ucCarPark8ViewModel.IsControllerConnected;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CalibrateSensorCommand"/> class.
		/// </summary>
		/// <param name="ucCarPark8ViewModel">The car park view model.</param>
		public CalibrateSensorCommand(UcCarPark8ViewModel ucCarPark8ViewModel)
		{
			_ucCarPark8ViewModel = ucCarPark8ViewModel;
			// The view model holds this command through the handler until DeregisterEvents is
			// called.
			_ucCarPark8ViewModel.PropertyChanged += CarPark8ManagerViewModel_PropertyChanged;
		}

		/// <summary>
		/// Deregisters the events.
		/// </summary>
		public void DeregisterEvents()
		{
			_ucCarPark8ViewModel.PropertyChanged -= CarPark8ManagerViewModel_PropertyChanged;
		}

		/// <summary>
		/// Handles the PropertyChanged event of the CarPark8ManagerViewModel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void CarPark8ManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("IsControllerConnected") || e.PropertyName.Equals("CheckedModules"))
			{
				if (CanExecuteChanged != null)
				{
					CanExecuteChanged(this, new EventArgs());
				}
			}
		}
		#endregion

		#region METHODS
		/// <summary>
		/// Calibrates the checked sensors after confirmation
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		public void Execute(object parameter)
		{
			// Confirmation comes before anything else. Only a false answer cancels, and then no
			// module is touched.
			var decision = ConfigurationModel.Instance.Dialog.ShowDialogWarning((string)Keys.Carpark.UserMessages.Questions.CalibrateSensor, DialogChoices.YesNo);
			if (decision == false)
			{
				return;
			}

			// Every checked row that resolves to an IModule is collected. Other rows are dropped
			// without notice.
			List<IModule> modules = new List<IModule>();
			foreach (var sensorRow in _ucCarPark8ViewModel.CheckedModules.ToList())
			{
				var module = _ucCarPark8ViewModel.CurrInstallation[sensorRow.Id] as IModule;
				if (module != null)
				{
					modules.Add(module);
				}
			}
			// If no row resolves, nothing starts and IsCalibrating is left as it was.
			if (modules.Any())
			{
				// One request calibrates all collected modules.
				var startPara = TaskParameterFactory.GetStartParametersV8CalibrateSensor(modules);
				TasksHolder.Instance.RemoteSmart.Start(startPara);
				// Set after Start, so it stays unset if Start throws.
				_ucCarPark8ViewModel.ActivityStatus.IsCalibrating = true;
			}
		}
		#endregion

	}
}
