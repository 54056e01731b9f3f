/*
 * Unchecks modules by calling UnCheckAllModules with -1, the same argument SelectAllCommand passes
 * to CheckAllModules; the location variants pass the selected sensor's Id instead. The command is
 * enabled only while IsNotWorking is true, and it is re-queried through the captured dispatcher
 * whenever IsWorking changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Filters
{
	public class DeSelectAllCommand : ICommand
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
			return _carParkDiagnosticManagerViewModel.IsNotWorking;
		}

		public DeSelectAllCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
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
			// -1 is passed where the location variant passes a sensor Id. What follows from that
			// value is decided inside UnCheckAllModules.
			_carParkDiagnosticManagerViewModel.UnCheckAllModules(-1);
		}
	}
}
