/*
 * Clears the Dupline command log text shown by the view model, starts a reset-errors-counter task
 * on the remote smart task runner, and sets the displayed error count to "0". The command is
 * enabled whenever a view model was supplied. It still re-raises CanExecuteChanged through the
 * captured dispatcher when IsWorking changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.V2;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Filters
{
	public class ClearDuplineRequestDataCommand : ICommand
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
			// IsWorking does not enter this check, so the command stays enabled during other work.
			return true;
		}

		public ClearDuplineRequestDataCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
		{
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
			if (e.PropertyName.Equals("IsWorking"))
			{
				Dispatcher.InvokeIfRequired(delegate
				{
					if (this.CanExecuteChanged != null)
					{
						this.CanExecuteChanged(this, new EventArgs());
					}
				}, DispatcherPriority.Normal);
			}
		}

		public void Execute(object parameter)
		{
			_carParkDiagnosticManagerViewModel.TextBlockDuplineCommands = string.Empty;
			// The task parameters come from the V2 calibration factory and are started on
			// TasksHolder's RemoteSmart runner.
			BaseTaskParameters data = Model.Tasks.V2.CarParkCalibrationCommand.TaskParameterFactory.ResetSmartDuplineErrorsCounter();
			TasksHolder.Instance.RemoteSmart.Start(data);
			// The count is set to "0" right after Start is called, not in response to any reply
			// from the task.
			_carParkDiagnosticManagerViewModel.SmartDuplineErrorCount = "0";
		}
	}
}
