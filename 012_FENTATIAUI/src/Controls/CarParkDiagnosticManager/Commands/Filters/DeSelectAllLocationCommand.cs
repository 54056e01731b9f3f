/*
 * Unchecks modules for the currently selected sensor by passing SelectedSensor.Id to
 * UnCheckAllModules. Each instance is built for one ModuleData row, and it is enabled only when a
 * sensor is selected and that row has ParentId -1. CanExecuteChanged is re-raised through the
 * captured dispatcher when IsWorking, SelectedSensor or NumberOfSelectedModule changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Filters
{
	public class DeSelectAllLocationCommand : ICommand
	{
		private readonly System.Windows.Threading.Dispatcher _dispatcher;

		private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;

		/// <summary>
		/// The row this instance was built for. It only gates CanExecute; Execute uses
		/// SelectedSensor instead.
		/// </summary>
		private readonly ModuleData _moduleData;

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
			// IsWorking does not enter this check, even though a change to it triggers a re-query.
			// For example, a row with ParentId 5 keeps the command disabled whatever sensor is
			// selected.
			return _carParkDiagnosticManagerViewModel.SelectedSensor != null && _moduleData != null && _moduleData.ParentId == -1;
		}

		public DeSelectAllLocationCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel, ModuleData moduleData)
		{
			_dispatcher = ((Application.Current != null) ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher);
			_carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
			_moduleData = moduleData;
			_carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
		}

		public void DeregisterEvents()
		{
			_carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
		}

		private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!e.PropertyName.Equals("IsWorking") && !e.PropertyName.Equals("SelectedSensor") && !e.PropertyName.Equals("NumberOfSelectedModule"))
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
			// Relies on CanExecute having found SelectedSensor non-null; Execute makes no check of
			// its own.
			_carParkDiagnosticManagerViewModel.UnCheckAllModules(_carParkDiagnosticManagerViewModel.SelectedSensor.Id);
		}
	}
}
