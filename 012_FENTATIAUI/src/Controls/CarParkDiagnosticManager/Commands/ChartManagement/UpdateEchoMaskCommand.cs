using System;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;

using FENTATIA.UI.Extensions;
using IModule = FENTATIA.Model.Interfaces.IModule;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement
{
    /// <summary>
    /// Start update echo mask command
    /// </summary>
    public class UpdateEchoMaskCommand : ICommand
    {
        #region Members

        /// <summary>
        /// Reference to controller view model
        /// </summary>
        private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;

        /// <summary>
        /// A dispatcher to be used for manipulating the parent view model properties
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the command
        /// </summary>
        /// <param name="carParkDiagnosticManagerViewModel">Reference to controller view model</param>
        public UpdateEchoMaskCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            // Without a WPF application the constructing thread's dispatcher is used instead.
            _dispatcher = System.Windows.Application.Current?.Dispatcher ?? System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;

            // register for changes on the working state of the parent view model
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        #endregion

        #region ICommand

        /// <summary>
        /// Events indicating the changed execution state of the ICommand
        /// </summary>
        public event EventHandler CanExecuteChanged;
        
        /// <summary>
        /// Returning dispatcher to be used for calls from child classes
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        /// <summary>
        /// Method for return of the command execution status
        /// </summary>
        /// <param name="parameter">The optional parameter for the queried information</param>
        /// <returns>true if the command can execute, false otherwise</returns>
        public bool CanExecute(object parameter)
        {
            // verify that the command can be executed
            if (_carParkDiagnosticManagerViewModel == null)
            {
                return false;
            }

            // There is no IsWorking check, so the chart can be refreshed while other work runs.
            // IsWorking changes still raise CanExecuteChanged even though the result does not
            // depend on them.
            return _carParkDiagnosticManagerViewModel.IsControllerConnected
                && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule == 1;
        }

        /// <summary>
        /// Deregister the events from parent view model.
        /// </summary>
        public void DeregisterEvents()
        {
            // This removes the view model's reference to this command and stops further CanExecute
            // notifications.
            _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        /// <summary>
        /// Raised when the working status of the parent view model is changed
        /// </summary>
        /// <param name="sender">The parent view model</param>
        /// <param name="e">The event data</param>
        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // check if one of the relevant properties is the one that changed
            if (!e.PropertyName.Equals("IsWorking") && !e.PropertyName.Equals("NumberOfSelectedModule") &&
                !e.PropertyName.Equals("IsControllerConnected"))
            {
                // Only connection, selection count and working state cause a re-query.
                return;
            }

            // manipulate dispatcher thread to set the command
            Dispatcher.InvokeIfRequired(() =>
            {
                // notify the framework that the CanExecute result may have changed
                CanExecuteChanged?.Invoke(this, new EventArgs());
            });
        }

        /// <summary>
        /// Method for execution of the command
        /// </summary>
        /// <param name="parameter">The optional parameter for the command execution</param>
        public void Execute(object parameter)
        {
            int moduleId = _carParkDiagnosticManagerViewModel.GetFirstSelectedModuleId();
            // Both conditions are checked before looking up the module. Unlike the get command,
            // nothing is cleared when the editor is hidden.
            if (!_carParkDiagnosticManagerViewModel.IsEchoMaskEditShown || moduleId == -1)
            {
                return;
            }

            // A selected id whose entry is not an IModule ends here without sending.
            IModule module = CurrInstallation[moduleId] as IModule;
            if (module == null) return; // defensive

            // This is the same task EchoMaskCommand sends, but without its follow-up lane-sensor
            // request.
            BaseTaskParameters task = TaskParameterFactory.GetStartParametersForEchoMask(module);
            TasksHolder.Instance.RemoteSmart.Start(task);
        }

        /// <summary>
        /// Current installation
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();

        #endregion

    }
}
