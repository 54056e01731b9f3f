/*
 * Replaces the sensor selection with the sensors that match the checked rows of the diagnostic
 * error list, and is enabled only while the view model is not busy. A change of IsWorking on the
 * view model re-raises CanExecuteChanged through the dispatcher, and DeregisterEvents removes that
 * listener.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Core.Native;
using FENTATIA.Model.Installation;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests
{
	public class AddInErrorSelectedModulesCommand : ICommand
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

			// If a controller is busy, Dll calls can not be issued, 
			return !_carParkDiagnosticManagerViewModel.IsWorking;
		}

		public AddInErrorSelectedModulesCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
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
            if (e.PropertyName.Equals("IsWorking"))
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
        }

        public void Execute(object parameter)
        {
            // Every sensor is unchecked first, so the result holds exactly the error rows' modules
            // rather than a union with the old selection; the WithoutNotify setter skips a
            // notification per row.
            foreach (ModuleData moduleData in _carParkDiagnosticManagerViewModel.SensorsSource)
                moduleData.SetIsCheckedWithoutNotify(false);

            foreach (var inErrModule in _carParkDiagnosticManagerViewModel.DiagnosticErrorSource.Where(p => p.IsChecked).ToList())
            {
                // Example: checked error rows for modules 5 and 9 check sensors 5 and 9; two error
                // rows for module 5 just check the same sensor twice.
                foreach (ModuleData senData in _carParkDiagnosticManagerViewModel.SensorsSource.Where(p => p.Id == inErrModule.ModuleId).ToList())
                    senData.SetIsCheckedWithoutNotify(true);
            }

            // The checks were set without notification, so the selected count is refreshed once
            // here, after all rows are set.
            _carParkDiagnosticManagerViewModel.UpdateNumberOfSelectedModules();
        }

        #endregion

        #region Private Methods

        private Installation CurrInstallation => Installation.GetInstance();

        #endregion
    }
}
