/*
 * Copies the full set of line settings from the view model onto each checked line module, on a
 * background thread. The copied values are calibration limit, main peak, distances, occupied
 * threshold, peak zone and limit, bay width, filters, mode and color table. CanExecute needs a
 * connected controller, at least one selected module and IsNotWorking. CanExecuteChanged is
 * re-raised through the captured dispatcher when IsWorking, NumberOfSelectedModule or
 * IsControllerConnected changes. The PropertyChanged subscription made in the constructor lasts
 * until DeregisterEvents is called.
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
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ApplyLine
{
	public class ApplyLineSettingsToAllCommand : ICommand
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
			return _carParkDiagnosticManagerViewModel.IsControllerConnected && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0 && _carParkDiagnosticManagerViewModel.IsNotWorking;
		}

		public ApplyLineSettingsToAllCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
		{
			// Takes the application's dispatcher when an Application exists, otherwise the
			// constructing thread's dispatcher.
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
			// Execute returns before any module is changed; the copying happens on the new thread.
			new Thread(UpdateModuleData).Start();
		}

		private void UpdateModuleData()
		{
			// IsWorking brackets the loop, so listeners see the work start and end.
			_carParkDiagnosticManagerViewModel.IsWorking = true;
			foreach (ModuleData item in _carParkDiagnosticManagerViewModel.SensorsSource.Where((ModuleData p) => p.IsChecked))
			{
				// Only checked line modules are changed. Other checked modules keep their values,
				// as do unchecked line modules.
				if (item.IsLineModule)
				{
					item.CalLimit = _carParkDiagnosticManagerViewModel.LineCalLimit;
					item.MainPeak = _carParkDiagnosticManagerViewModel.LineMainPeak;
					item.MaxDistance = _carParkDiagnosticManagerViewModel.LineMaxDistance;
					item.OccupiedThreshold = _carParkDiagnosticManagerViewModel.LineOccupiedThreshold;
					item.PeaksZone = _carParkDiagnosticManagerViewModel.LinePeaksZone;
					item.PeaksLimit = _carParkDiagnosticManagerViewModel.LinePeaksLimit;
					item.SelectedBayWidth = _carParkDiagnosticManagerViewModel.LineSelectedBayWidth;
					// The selections are stored on the module as int. ApplyFiltersCommand reads a
					// sensor's SelectedMode 0 as above-car and 1 as lane, so the value written
					// here decides which work-mode filter the module falls under.
					item.SelectedFilters = (int)_carParkDiagnosticManagerViewModel.LineSelectedFilters;
					item.SelectedMode = (int)_carParkDiagnosticManagerViewModel.LineSelectedMode;
					item.VacantDistance = _carParkDiagnosticManagerViewModel.LineVacantDistance;
					item.ColorTable = _carParkDiagnosticManagerViewModel.LineColorTable;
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
