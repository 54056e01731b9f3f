/*
 * Clears the diagnostic results of the checked sensor rows and starts one diagnostic-check task
 * for the selected modules. It is enabled only with a connected controller, an idle view model and
 * at least one selected module. Changes of IsWorking, NumberOfSelectedModule or
 * IsControllerConnected re-raise CanExecuteChanged through the dispatcher until DeregisterEvents
 * is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
	public class RefreshModuleDiagnosticCommand : ICommand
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
				   !_carParkDiagnosticManagerViewModel.IsWorking &&
				   _carParkDiagnosticManagerViewModel.NumberOfSelectedModule >= 1;
		}

		public RefreshModuleDiagnosticCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
		{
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
                || e.PropertyName.Equals("IsControllerConnected"))
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
        }

        public void Execute(object parameter)
		{
			//Reset valitation row
			var selectedModuleList = _carParkDiagnosticManagerViewModel.SensorsSource.Where(p => p.IsChecked).ToList();

			// Results are reset before the task starts, so the rows hold no earlier outcome while
			// the new check runs.
			foreach (var moduleData in selectedModuleList)
				moduleData.ResetDiagnostic();

			List<IModule> moduleList = new List<IModule>();
			// The module list comes from GetSelectedModules and not from the checked rows above,
			// so the two sets match only as far as that method reports the checked rows.
			foreach (var moduleId in _carParkDiagnosticManagerViewModel.GetSelectedModules())
			{
				// Ids of zero or less, and Ids that do not resolve to an IModule, are dropped; for
				// example, ids 0, 7 and 12, with 12 unresolved, give a list holding only module 7.
				if (moduleId <= 0) continue;
				var module = CurrInstallation[moduleId] as IModule;
				if (module != null)
					moduleList.Add(module);
			}

			// A single task covers all modules, and it is started even if the list is empty.
			var taskParameters = TaskParameterFactory.GetStartParametersForModuleDiagnosticCheck(moduleList);
			TasksHolder.Instance.RemoteSmart.Start(taskParameters);
		}

		#endregion

		#region Private Methods

		private Installation CurrInstallation => Installation.GetInstance();

		#endregion
	}
}
