/*
 * Writes the chosen color table of each selected sensor to the controller and records it as the
 * stored value. It is enabled only when a controller is connected, the view model is idle and at
 * least one module is selected. Changes of IsWorking, NumberOfSelectedModule or
 * IsControllerConnected re-raise CanExecuteChanged on the dispatcher until DeregisterEvents
 * detaches the listener. Execution builds a module-to-color-table map from the installation and
 * hands it to one SetSensorColor task.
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
	public class ColorTableCommand : ICommand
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

		public ColorTableCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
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
			// Only checked rows whose ParentId is not -1 take part.
			var selectedModuleList = _carParkDiagnosticManagerViewModel.SensorsSource.Where(p =>p.ParentId != -1 && p.IsChecked).ToList();
			Dictionary<IModule, bool> parameters = new Dictionary<IModule, bool>();

            foreach (var modDecorator in selectedModuleList)
            {
	            // Rows with an Id of zero or less are skipped entirely, including the DbColorTable
	            // update below.
	            if (modDecorator.Id <= 0) continue;
	            var module = CurrInstallation[modDecorator.Id] as IModule;
	            // Lookups that are null or not an IModule are left out of the task map; when two
	            // rows resolve to the same module, the first row's ColorTable is kept.
	            if(module != null && !parameters.ContainsKey(module))
					parameters.Add(module, modDecorator.ColorTable);
	            // The stored value is synced for every row with a positive Id, and the row then
	            // recomputes its changed flag against it.
	            modDecorator.DbColorTable = modDecorator.ColorTable;
	            modDecorator.CheckIsOptionModuleChangedColorTable();
            }

			// One task is started for the whole map, even when the map is empty.
			var setSensorColorTaskParameters = TaskParameterFactory.SetSensorColor(parameters);
			TasksHolder.Instance.RemoteSmart.Start(setSensorColorTaskParameters);
		}
		

		#endregion
		#region Private Methods

		private Installation CurrInstallation => Installation.GetInstance();

		#endregion
	}
}
