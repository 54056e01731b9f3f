/*
 * Sends the global vacant distance to the currently selected sensor, then starts a data refresh
 * and a diagnostic check for that one module. It is enabled only with a connected controller, an
 * idle view model and a selected sensor. Changes of IsWorking, NumberOfSelectedModule,
 * IsControllerConnected or SelectedSensor re-raise CanExecuteChanged on the dispatcher, and
 * DeregisterEvents removes that handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Core.Native;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;

using FENTATIA.UI.Extensions;
using IModule = FENTATIA.Model.Interfaces.IModule;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests
{
	public class SetContextMenuCurrentVacantDistanceCommand : ICommand
	{
		#region Private Properties

		private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;

		#endregion

		protected System.Windows.Threading.Dispatcher Dispatcher { get; }

		public event EventHandler CanExecuteChanged;

		#region ICommand method

		public bool CanExecute(object parameter)
		{
			if (_carParkDiagnosticManagerViewModel == null)
				return false;

			return _carParkDiagnosticManagerViewModel.IsControllerConnected &&
				(!_carParkDiagnosticManagerViewModel.IsWorking && _carParkDiagnosticManagerViewModel.SelectedSensor != null);
		}

		public SetContextMenuCurrentVacantDistanceCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
		{
			// Uses the application's UI dispatcher, or the current thread's dispatcher when no WPF
			// Application exists.
			Dispatcher = System.Windows.Application.Current != null
				? System.Windows.Application.Current.Dispatcher
				: System.Windows.Threading.Dispatcher.CurrentDispatcher;

			_carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
		}

        public void DeregisterEvents()
        {
            _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking") 
                || e.PropertyName.Equals("NumberOfSelectedModule")
                || e.PropertyName.Equals("IsControllerConnected")
                || e.PropertyName.Equals("SelectedSensor"))
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
        }

        public void Execute(object parameter)
		{
			// Guarded again because Execute can be invoked without CanExecute having been asked.
			if (_carParkDiagnosticManagerViewModel.SelectedSensor != null)
			{
				// A null lookup or a result that is not an IModule leaves Execute with no tasks
				// started.
				var module = CurrInstallation[_carParkDiagnosticManagerViewModel.SelectedSensor.Id] as IModule;
				List<IModule> iModuleList = new List<IModule>();
				if (module != null)
				{
					// Tasks are started in this order: write the distance, refresh the data, then
					// diagnose. The check is therefore requested last, after the new distance and
					// the refresh.
					var startTaskParameters = TaskParameterFactory.GetStartParametersForOverrideVacantDistance(module, _carParkDiagnosticManagerViewModel.GlobalVacantDistance, true);
					TasksHolder.Instance.RemoteSmart.Start(startTaskParameters);

					var refreshDataTaskParameters = TaskParameterFactory.GetStartParametersForRefreshData(module);
					TasksHolder.Instance.RemoteSmart.Start(refreshDataTaskParameters);

					// The diagnostic factory takes a list, so the one module is wrapped in a
					// single-element list.
					iModuleList.Add(module);

					TasksHolder.Instance.RemoteSmart.Start(TaskParameterFactory.GetStartParametersForModuleDiagnosticCheck(iModuleList));
				}
			}
		}

		#endregion

		#region Private Methods

		private Installation CurrInstallation => Installation.GetInstance();

		#endregion
	}
}
