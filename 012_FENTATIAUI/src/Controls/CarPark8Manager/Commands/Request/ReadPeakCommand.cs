namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Request
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using FENTATIA.ObjectModel.Interfaces;
	using FENTATIA.Localization;
	using FENTATIA.Model;
	using FENTATIA.Model.Extensions;
	using FENTATIA.Model.Interfaces;
	using FENTATIA.Model.Tasks.V2;
	using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;
	using FENTATIA.ObjectModel.OptionModels.CarParkModels;

	/// <summary>
	/// ReadPeakCommand command used when the user starts or stops reading peak data
	/// </summary>
	public class ReadPeakCommand : System.Windows.Input.ICommand
	{
		#region CLASS MEMBERS
		private readonly UcCarPark8ViewModel _ucCarPark8ViewModel;
		#endregion

		#region EVENTS
		public event EventHandler CanExecuteChanged;
		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Needs at least one checked module and a connected controller. Both properties trigger a
		/// query again.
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
		/// Initializes a new instance of the <see cref="ReadPeakCommand"/> class.
		/// </summary>
		/// <param name="ucCarPark8ViewModel">The car park view model.</param>
		public ReadPeakCommand(UcCarPark8ViewModel ucCarPark8ViewModel)
		{
			_ucCarPark8ViewModel = ucCarPark8ViewModel;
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
		/// Starts or stops reading peak data
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		public void Execute(object parameter)
		{
			// Iterates over a copy, so CheckedModules can change during the loop without breaking
			// enumeration.
			foreach (var sensorRow in _ucCarPark8ViewModel.CheckedModules.ToList())
			{
				// Rows that do not resolve to an IModule, or that have no V8 car park options, are
				// skipped.
				var module = _ucCarPark8ViewModel.CurrInstallation[sensorRow.Id] as IModule;
				if (module != null)
				{
					var carparkOptions = module.GetCarParkV8BaseOptions();
					if (carparkOptions != null)
					{
						//Read peak data
						if (_ucCarPark8ViewModel.IsReadPeakContinuos)
						{
							// Stopping only clears the flag and restores the start caption. No
							// task is started on this branch.
							_ucCarPark8ViewModel.ReadPeakText = (string)Localization.Keys.Carpark.CommandV8.ReadPeakData;
							_ucCarPark8ViewModel.IsReadPeakContinuos = false;
						}
						else
						{
							// The flag and stop caption are set before the request starts.
							_ucCarPark8ViewModel.IsReadPeakContinuos = true;
							_ucCarPark8ViewModel.ReadPeakText = (string)Localization.Keys.Carpark.CommandV8.ReadPeakDataStop;
							var startPara = TaskParameterFactory.GetStartParametersV8ReadPeakData(module);
							TasksHolder.Instance.RemoteSmart.Start(startPara);
							_ucCarPark8ViewModel.ActivityStatus.IsReadingPeak = true;
						}

						// Only the first usable module is used, and the toggle flips once per
						// click. With checked A (no options), B and C, only B is read.
						break;
					}
				}
			}
		}
		#endregion
	}
}
