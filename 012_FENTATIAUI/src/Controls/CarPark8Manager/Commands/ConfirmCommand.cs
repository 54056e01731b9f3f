namespace FENTATIA.UI.Controls.CarPark8Manager.Commands
{
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Threading;

	using FENTATIA.UI.Extensions;
	/// <summary>
	/// ConfirmCommand command used when the user confirms the current work
	/// </summary>
	public class ConfirmCommand : ICommand
	{
		#region CLASS MEMBERS
		private readonly UcCarPark8ViewModel _carPark8ManagerViewModel;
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
		/// The button stays enabled whenever a view model exists. IsWorking does not affect the
		/// result; its notification only makes WPF query again.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			if (_carPark8ManagerViewModel == null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfirmCommand"/> class.
		/// </summary>
		/// <param name="carParkDiagnosticManagerViewModel">The car park diagnostic manager view model.</param>
		public ConfirmCommand(UcCarPark8ViewModel carParkDiagnosticManagerViewModel)
		{
			// When no WPF Application exists, this uses the dispatcher of the thread that builds
			// the command, so CanExecuteChanged is raised on that thread.
			_dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

			_carPark8ManagerViewModel = carParkDiagnosticManagerViewModel;

			// The view model holds a reference to this command through this handler until
			// DeregisterEvents is called.
			_carPark8ManagerViewModel.PropertyChanged += CarPark8ViewModel_PropertyChanged;
		}

		/// <summary>
		/// Deregisters the events.
		/// </summary>
		public void DeregisterEvents()
		{
			_carPark8ManagerViewModel.PropertyChanged -= CarPark8ViewModel_PropertyChanged;
		}

		/// <summary>
		/// Handles the PropertyChanged event of the CarParkDiagnosticManagerViewModel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void CarPark8ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("IsWorking"))
			{
				// The notification goes through the dispatcher captured in the constructor, not
				// the thread that raised PropertyChanged.
				Dispatcher.InvokeIfRequired(() =>
				{
					CanExecuteChanged?.Invoke(this, new EventArgs());
				}, DispatcherPriority.Normal);
			}
		}

		/// <summary>
		/// Marks the work as done
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		public void Execute(object parameter)
		{
			// This only sets the flag. Whatever reacts to IsDone lives in the view model.
			_carPark8ManagerViewModel.IsDone = true;
		}
		#endregion
	}
}
