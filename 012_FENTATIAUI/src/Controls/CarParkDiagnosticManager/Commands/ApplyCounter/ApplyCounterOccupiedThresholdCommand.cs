/*
 * Copies the view model's CounterOccupiedThreshold onto each checked counter module in
 * SensorsSource, on a background thread. The command listens to the view model's PropertyChanged
 * and re-raises CanExecuteChanged through the captured dispatcher when IsWorking,
 * NumberOfSelectedModule or IsControllerConnected changes, so bound controls re-query CanExecute.
 * The subscription made in the constructor lasts until DeregisterEvents is called.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ApplyCounter
{
	public class ApplyCounterOccupiedThresholdCommand : ICommand
	{
		private readonly System.Windows.Threading.Dispatcher _dispatcher;

		private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;

		public event EventHandler CanExecuteChanged;

		protected System.Windows.Threading.Dispatcher Dispatcher
		{
			get
			{
				return _dispatcher;
			}
		}

		public bool CanExecute(object parameter)
		{
			if (_carParkDiagnosticManagerViewModel == null)
			{
				return false;
			}
			// Enabled only when all three conditions hold; for example, a connected controller
			// with 0 selected modules gives false.
			return _carParkDiagnosticManagerViewModel.IsControllerConnected && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0 && _carParkDiagnosticManagerViewModel.IsNotWorking;
		}

		public ApplyCounterOccupiedThresholdCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
		{
			// Takes the application's dispatcher when a WPF Application exists, otherwise the
			// dispatcher of the constructing thread; CanExecuteChanged is raised through it.
			_dispatcher = ((Application.Current != null) ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher);
			_carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
			_carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
		}

		public void DeregisterEvents()
		{
			_carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
		}

		private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!e.PropertyName.Equals("IsWorking") && !e.PropertyName.Equals("NumberOfSelectedModule") && !e.PropertyName.Equals("IsControllerConnected"))
			{
				return;
			}
			Dispatcher.InvokeIfRequired(delegate
			{
				if (this.CanExecuteChanged != null)
				{
					this.CanExecuteChanged(this, new EventArgs());
				}
			}, DispatcherPriority.Normal);
		}

		public void Execute(object parameter)
		{
			// Returns at once; the update runs on a new thread, so the modules may not be updated
			// yet when Execute returns.
			new Thread(UpdateModuleData).Start();
		}

		private void UpdateModuleData()
		{
			// IsWorking is raised before the loop and cleared after it, so listeners to that
			// property, including this command's handler, see the work start and end.
			_carParkDiagnosticManagerViewModel.IsWorking = true;
			foreach (ModuleData item in _carParkDiagnosticManagerViewModel.SensorsSource.Where((ModuleData p) => p.IsChecked))
			{
				// Checked modules that are not counter modules are skipped. With nothing checked,
				// the loop does nothing but IsWorking is still toggled.
				if (item.IsCounterModule)
				{
					item.OccupiedThreshold = _carParkDiagnosticManagerViewModel.CounterOccupiedThreshold;
				}
			}
			_carParkDiagnosticManagerViewModel.IsWorking = false;
		}

		private Installation CurrInstallation
		{
			get
			{
				return Installation.GetInstance();
			}
		}
	}
}
