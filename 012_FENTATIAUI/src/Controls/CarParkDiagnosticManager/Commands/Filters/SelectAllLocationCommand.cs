/*
 * Checks modules for the currently selected sensor by passing SelectedSensor.Id to
 * CheckAllModules, mirroring DeSelectAllLocationCommand. Each instance is tied to one ModuleData
 * row, and it is enabled only when a sensor is selected and that row has ParentId -1.
 * CanExecuteChanged is re-raised through the captured dispatcher when IsWorking, SelectedSensor or
 * NumberOfSelectedModule changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Filters
{
	public class SelectAllLocationCommand : ICommand
	{
		private readonly System.Windows.Threading.Dispatcher _dispatcher;

		private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;

		/// <summary>
		/// The row this instance belongs to. It only gates CanExecute and is never passed to the
		/// view model.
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
			// IsWorking is not checked here, although its change triggers a re-query. For example,
			// a row with ParentId 3 stays disabled whatever sensor is selected.
			return _carParkDiagnosticManagerViewModel.SelectedSensor != null && _moduleData != null && _moduleData.ParentId == -1;
		}

		public SelectAllLocationCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel, ModuleData moduleData)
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
			// Depends on SelectedSensor being non-null, which CanExecute requires; Execute does
			// not check it again.
			_carParkDiagnosticManagerViewModel.CheckAllModules(_carParkDiagnosticManagerViewModel.SelectedSensor.Id);
		}
	}
}
