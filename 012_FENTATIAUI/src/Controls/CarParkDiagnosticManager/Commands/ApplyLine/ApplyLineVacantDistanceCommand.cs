/*
 * Copies only the view model's LineVacantDistance onto each checked line module, on a background
 * thread, leaving the module's other line settings untouched. CanExecute needs a connected
 * controller, at least one selected module and IsNotWorking. CanExecuteChanged is re-raised
 * through the captured dispatcher when any of the properties behind those three conditions
 * changes. The PropertyChanged subscription made in the constructor lasts until DeregisterEvents
 * is called.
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
	public class ApplyLineVacantDistanceCommand : ICommand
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
			// For example, with no controller connected this is false, whatever is selected.
			return _carParkDiagnosticManagerViewModel.IsControllerConnected && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0 && _carParkDiagnosticManagerViewModel.IsNotWorking;
		}

		public ApplyLineVacantDistanceCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
		{
			// The application's dispatcher if one exists, else the constructing thread's.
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
			// The update runs on its own thread; Execute does not wait for it.
			new Thread(UpdateModuleData).Start();
		}

		private void UpdateModuleData()
		{
			// IsWorking is set before and cleared after the loop so listeners can follow the work.
			_carParkDiagnosticManagerViewModel.IsWorking = true;
			foreach (ModuleData item in _carParkDiagnosticManagerViewModel.SensorsSource.Where((ModuleData p) => p.IsChecked))
			{
				// Checked modules that are not line modules are skipped.
				if (item.IsLineModule)
				{
					item.VacantDistance = _carParkDiagnosticManagerViewModel.LineVacantDistance;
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
