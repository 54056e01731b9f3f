namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Row
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Threading;

	using FENTATIA.UI.Extensions;
	/// <summary>
	/// SelectAllLocationCommand command used when the user selects all
	/// sensors of the selected location
	/// </summary>
	public class SelectAllLocationCommand : ICommand
	{
		#region CLASS MEMBERS
		private readonly UcCarPark8ViewModel _ucCarPark8ViewModel;
		private readonly Dispatcher _dispatcher;
		#endregion

		#region EVENTS
		public event EventHandler CanExecuteChanged;
		#endregion

		#region PROPERTIES
		/// <summary>
		/// Class Dispatcher
		/// </summary>
		protected Dispatcher Dispatcher
		{
			get { return _dispatcher; }
		}
		#endregion

		#region METHODS

		/// <summary>
		/// Enabled only while a row is selected in the view model.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			if (_ucCarPark8ViewModel == null)
			{
				return false;
			}

			return _ucCarPark8ViewModel.SelectedSensor != null && _ucCarPark8ViewModel.SelectedSensor != null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectAllLocationCommand"/> class.
		/// </summary>
		/// <param name="ucCarPark8ViewModel">The car park view model.</param>
		public SelectAllLocationCommand(UcCarPark8ViewModel ucCarPark8ViewModel)
		{
			_dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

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
			// A change of selection enables or disables the command. IsWorking also triggers a
			// query again.
			if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedSensor"))
			{
				Dispatcher.InvokeIfRequired(() =>
				{
					CanExecuteChanged?.Invoke(this, new EventArgs());
				}, DispatcherPriority.Normal);
			}
		}

		/// <summary>
		/// Selects all sensors below the selected location
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		public void Execute(object parameter)
		{
			// This guards against the selection being cleared between the CanExecute query and the
			// click.
			if (_ucCarPark8ViewModel.SelectedSensor == null)
			{
				return;
			}

			// Only direct non-location children that are not yet selected are changed. Sensors
			// below a child location keep their state. For example, location 5 with sensors 7
			// (selected) and 8 sets only 8.
			foreach (var locSensor in _ucCarPark8ViewModel.SensorSources.Where(p => p.ParentId == _ucCarPark8ViewModel.SelectedSensor.Id && !p.IsLocation && !p.IsSelected))
			{
				locSensor.IsSelected = true;
			}
		}
		#endregion
	}
}
