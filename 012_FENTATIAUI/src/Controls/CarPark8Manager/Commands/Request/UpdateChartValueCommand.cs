namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Request
{
	using System;
	using System.Linq;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Threading;
	using FENTATIA.Model;
	using FENTATIA.Model.Configurations;
	using FENTATIA.Model.Extensions;
	using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;

	/// <summary>
	/// UpdateChartValueCommand command used when a reference chart value is updated
	/// </summary>
	public class UpdateChartValueCommand : ICommand
	{
		#region CLASS MEMBERS
		private readonly UcCarPark8ViewModel _ucCarPark8ViewModel;
		#endregion

		#region EVENTS
		public event EventHandler CanExecuteChanged;
		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// The result never changes after construction, so nothing subscribes to the view model and
		/// DeregisterEvents has nothing to undo.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			if (_ucCarPark8ViewModel == null)
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateChartValueCommand"/> class.
		/// </summary>
		/// <param name="ucCarPark8ViewModel">The car park view model.</param>
		public UpdateChartValueCommand(UcCarPark8ViewModel ucCarPark8ViewModel)
		{
			_ucCarPark8ViewModel = ucCarPark8ViewModel;
		}

		/// <summary>
		/// Deregisters the events.
		/// </summary>
		public void DeregisterEvents()
		{
		}

		#endregion

		#region METHODS
		/// <summary>
		/// Re-adds the reference graph value with the given index so the chart refreshes
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		public void Execute(object parameter)
		{
			// A null parameter does nothing.
			if (parameter == null)
			{
				return;
			}
			// The parameter must convert to an int. For example, "3" gives 3, while a non-numeric
			// string throws.
			var iy = Convert.ToInt32(parameter);
			// Only the first value with that index is taken. Others with the same index stay in
			// place.
			var garventToRemove = _ucCarPark8ViewModel.ReferenceGraphValues.Where(p => p.Index == iy).FirstOrDefault();
			// Removing and re-adding the same object makes the collection report changes, so the
			// chart refreshes. The item ends up last in the collection.
			if (garventToRemove != null)
			{
				//Update object
				_ucCarPark8ViewModel.ReferenceGraphValues.Remove(garventToRemove);
				_ucCarPark8ViewModel.ReferenceGraphValues.Add(garventToRemove);
			}
		}
		#endregion
	}
}
