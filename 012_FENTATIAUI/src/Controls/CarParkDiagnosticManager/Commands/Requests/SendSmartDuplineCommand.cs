/*
 * Sends a raw Smart Dupline message, built from the view model's network value and five data
 * fields, as a remote task. It is enabled whenever a controller is connected and the view model is
 * idle. Changes of IsWorking, NumberOfSelectedModule, IsControllerConnected or SelectedSensor
 * re-raise CanExecuteChanged through the dispatcher, though only the first and third affect the
 * result; DeregisterEvents detaches the listener.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Core.Native;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests
{
	public class SendSmartDuplineCommand : ICommand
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
				   !_carParkDiagnosticManagerViewModel.IsWorking;
		}

		public SendSmartDuplineCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
		{
			// Uses the application's UI dispatcher, or the current thread's dispatcher when no WPF
			// Application exists, so CanExecuteChanged is raised on a thread that owns a
			// dispatcher.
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
			// No range check is made here; the six values are read at execution time and passed as
			// they stand.
			var taskParameters = TaskParameterFactory.SendSmartDuplineCommand(
				_carParkDiagnosticManagerViewModel.SdNetwork,
				_carParkDiagnosticManagerViewModel.SdData1,
				_carParkDiagnosticManagerViewModel.SdData2,
				_carParkDiagnosticManagerViewModel.SdData3,
				_carParkDiagnosticManagerViewModel.SdData4,
				_carParkDiagnosticManagerViewModel.SdData5);
			// The task is handed to the shared RemoteSmart runner, and nothing here inspects the
			// outcome of the started task.
			TasksHolder.Instance.RemoteSmart.Start(taskParameters);
		}
		
		#endregion

		#region Private Methods

		private Installation CurrInstallation => Installation.GetInstance();

		#endregion
    }
}
