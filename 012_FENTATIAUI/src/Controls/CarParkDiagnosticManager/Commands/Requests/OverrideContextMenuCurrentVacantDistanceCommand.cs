/*
 * Sends the view model's global vacant distance to the one sensor currently selected, then asks
 * that module to refresh its data. It is enabled only with a connected controller, an idle view
 * model and a non-null SelectedSensor. Changes of IsWorking, NumberOfSelectedModule,
 * IsControllerConnected or SelectedSensor re-raise CanExecuteChanged on the dispatcher, and
 * DeregisterEvents detaches that listener from the view model.
 */
using System;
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
	public class OverrideContextMenuCurrentVacantDistanceCommand : ICommand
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

		public OverrideContextMenuCurrentVacantDistanceCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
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
			// Checked again here because Execute can be called directly, without CanExecute having
			// been consulted first.
			if (_carParkDiagnosticManagerViewModel.SelectedSensor != null)
			{
				// The sensor's Id is resolved through the installation singleton; an Id that
				// resolves to nothing or to something other than an IModule makes Execute do
				// nothing.
				var module = CurrInstallation[_carParkDiagnosticManagerViewModel.SelectedSensor.Id] as IModule;
				if (module != null)
				{
					var startTaskParameters = TaskParameterFactory.GetStartParametersForOverrideVacantDistance(module, _carParkDiagnosticManagerViewModel.GlobalVacantDistance, true);
					// The override task is started before the refresh task, so the refresh is
					// requested after the new distance has been sent.
					TasksHolder.Instance.RemoteSmart.Start(startTaskParameters);

					var refreshDataTaskParameters = TaskParameterFactory.GetStartParametersForRefreshData(module);
					TasksHolder.Instance.RemoteSmart.Start(refreshDataTaskParameters);
				}
			}
		}
		#endregion

		#region Private Methods

		private Installation CurrInstallation => Installation.GetInstance();

		#endregion
	}
}
