/*
 * Writes the global vacant distance to every checked sensor once the user confirms a warning, then
 * refreshes data for those modules. It is enabled with a connected controller, an idle view model
 * and NumberOfSelectedModule above zero. Changes of IsWorking, NumberOfSelectedModule,
 * IsControllerConnected or SelectedSensor re-raise CanExecuteChanged through the dispatcher until
 * DeregisterEvents is called. It builds one module list and uses the list-based factory methods,
 * so two tasks cover all the modules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Core.Native;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;

using FENTATIA.UI.Extensions;
using IModule = FENTATIA.Model.Interfaces.IModule;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests
{
	public class SetGlobalVacantDistanceCommand : ICommand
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
				(!_carParkDiagnosticManagerViewModel.IsWorking && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0);
		}

		public SetGlobalVacantDistanceCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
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
			// Only an explicit true from the Yes/No warning proceeds; any other result leaves the
			// controller untouched.
			if (ConfigurationModel.DialogHelper.ShowDialogWarning(FENTATIA.Localization.Keys.Carpark.UserMessages.Warnings.DistanceWillBeWrittenIntoAllSelectedSensors, FENTATIA.Model.Interfaces.DialogChoices.YesNo) == true)
			{
                // The selection is read from the checked rows after the dialog closes, so it
                // reflects the state at confirmation time.
                var selectedModuleList = _carParkDiagnosticManagerViewModel.SensorsSource.Where(p => p.IsChecked).ToList();
				List<IModule> moduleList =new List<IModule>();

				foreach (var modDecorator in selectedModuleList)
				{
					// No Id filter is applied here; rows whose Id does not resolve to an IModule
					// are skipped, so three checked rows with one unresolved yield a two-module
					// list.
					var module = CurrInstallation[modDecorator.Id] as IModule;
					if (module != null)
						moduleList.Add(module);
                }

				// The distance write is started before the refresh, so the refreshed data is
				// requested after the new value has been sent.
				var startParametersForOverrideVacantDistance = TaskParameterFactory.GetStartParametersForOverrideVacantDistanceAsList(moduleList, _carParkDiagnosticManagerViewModel.GlobalVacantDistance, true);
				TasksHolder.Instance.RemoteSmart.Start(startParametersForOverrideVacantDistance);

				var startParametersForRefreshData = TaskParameterFactory.GetStartParametersForRefreshDataAsList(moduleList, true);
				TasksHolder.Instance.RemoteSmart.Start(startParametersForRefreshData);
			}
		}
	
		#endregion

		#region Private Methods

		private Installation CurrInstallation => Installation.GetInstance();

		#endregion
	}
}
