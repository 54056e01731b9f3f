namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Request
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using FENTATIA.ObjectModel.Interfaces;
	using FENTATIA.Localization;
	using FENTATIA.Model;
	using FENTATIA.Model.Configurations;
	using FENTATIA.Model.Interfaces;
	using FENTATIA.Model.Extensions;
	using FENTATIA.Model.Tasks.V2;
	using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;
	using FENTATIA.ObjectModel.OptionModels.CarParkModels;
	using Keys = FENTATIA.Localization.Keys;

	/// <summary>
	/// ReadAllChartSelectedCommand command used when the user starts or stops reading the selected chart
	/// </summary>
	public class ReadAllChartSelectedCommand : System.Windows.Input.ICommand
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
		/// Initializes a new instance of the <see cref="ReadAllChartSelectedCommand"/> class.
		/// </summary>
		/// <param name="ucCarPark8ViewModel">The car park view model.</param>
		public ReadAllChartSelectedCommand(UcCarPark8ViewModel ucCarPark8ViewModel)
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
		/// Starts or stops reading the selected chart
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		public void Execute(object parameter)
		{
			// First, clean list
			_ucCarPark8ViewModel.RequestedGraphRowIdList.Clear();

			// Next, check for modules requiring update
			// We need to get all items, not only the first 'checked module'
			foreach (var sensorRow in _ucCarPark8ViewModel.CheckedModules.ToList())
			{
				// The queue is rebuilt on every click, including a stop click. Only Ids are
				// queued, so each module is looked up again when its turn comes.
				if (_ucCarPark8ViewModel.CurrInstallation[sensorRow.Id] is IModule)
				{
					_ucCarPark8ViewModel.RequestedGraphRowIdList.Add(sensorRow.Id);
				}
			}
			// Counts the queued modules before any request. For example, 3 checked rows, one of
			// which is not a module, give 2.
			_ucCarPark8ViewModel.RemainingModules = _ucCarPark8ViewModel.RequestedGraphRowIdList.Count;
			
			// Finally, process update
			if (_ucCarPark8ViewModel.RequestedGraphRowIdList.Count > 0)
			{
				// request data from the 1st module
				var module = _ucCarPark8ViewModel.CurrInstallation[_ucCarPark8ViewModel.RequestedGraphRowIdList[0]] as IModule;
				// Only the first queued Id is requested here. The rest stay in
				// RequestedGraphRowIdList.
				if (module != null)
				{
					var carParkOptions = module.GetCarParkV8BaseOptions();
					if (carParkOptions != null)
					{
						//Read ChartData
						if (_ucCarPark8ViewModel.IsReadChart)
						{
							// Stopping resets only the flag and caption. The queue and
							// RemainingModules keep the values just rebuilt.
							_ucCarPark8ViewModel.ReadChartText = (string)Keys.Carpark.CommandV8.ReadAllChartSelected;
							_ucCarPark8ViewModel.IsReadChart = false;
						}
						else
						{
							_ucCarPark8ViewModel.IsReadChart = true;
							_ucCarPark8ViewModel.ReadChartText = (string)Keys.Carpark.CommandV8.ReadAllChartSelectedStop;
							// The chart type is stored on the module's options before the
							// parameters are built, because the factory receives only the module.
							carParkOptions.ChartDatTypeRequested = _ucCarPark8ViewModel.ChartSelected;
							var startPara = TaskParameterFactory.GetStartParametersV8ReadChartData(module);
							TasksHolder.Instance.RemoteSmart.Start(startPara);
							// The started Id leaves the queue and the count follows. For example,
							// 2 queued leaves 1 remaining after the first request.
							_ucCarPark8ViewModel.RequestedGraphRowIdList.RemoveAt(0);
							_ucCarPark8ViewModel.RemainingModules = _ucCarPark8ViewModel.RequestedGraphRowIdList.Count;
							_ucCarPark8ViewModel.ActivityStatus.IsReadingChart = true;
						}
					}
				}
			}
		}
		#endregion
	}
}
