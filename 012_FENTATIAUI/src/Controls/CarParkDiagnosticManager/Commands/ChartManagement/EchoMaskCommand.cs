using System;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;

using FENTATIA.UI.Extensions;
using IModule = FENTATIA.Model.Interfaces.IModule;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement
{
    /// <summary>
    /// Send request command for get and set echo mask information
    /// </summary>
    public class EchoMaskCommand : ICommand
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
        public EchoMaskCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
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

            // This must be kept in step with the handler below, which re-queries only on
            // IsWorking, not on IsNotWorking.
            return _carParkDiagnosticManagerViewModel.IsControllerConnected
                   && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule == 1
                   && _carParkDiagnosticManagerViewModel.IsNotWorking;
        }

        /// <summary>
        /// Deregister the events from parent view model.
        /// </summary>
        public void DeregisterEvents()
        {
            // This removes the view model's reference to this command so it can be released.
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
                // Only the three properties behind CanExecute trigger a re-query.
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
            // -1 means no module is selected; neither request is sent.
            int moduleId = _carParkDiagnosticManagerViewModel.GetFirstSelectedModuleId();
            if (moduleId == -1)
            {
                return;
            }

            IModule module = CurrInstallation[moduleId] as IModule;
            if (module == null) return; // defensive

            //echo mask - consider module configuration.
            BaseTaskParameters task = TaskParameterFactory.GetStartParametersForEchoMask(module);
            // The mask request is always sent first. The lane-sensor request below is an extra one
            // for some modules only.
            TasksHolder.Instance.RemoteSmart.Start(task);

            // A3s low revision, counter module and installed as counter.
            if (module.PartNumber.IsCarParkCounterModule())
            {
                // Counter modules at revision 6 or below get only the mask request. Because
                // counter modules are checked first, a part matching both kinds follows this rule.
                if (module.Revision.Current > 6)
                {
                    BaseTaskParameters syncSensorInCounterTask = TaskParameterFactory.GetLaneSensorAboveModeInfo(module);
                    TasksHolder.Instance.RemoteSmart.Start(syncSensorInCounterTask);
                }
            }
            // Sensor module
            else if(module.PartNumber.IsCarParkSensorModule())
            {
                // Sensor modules need lane installation mode and a revision above 6. Null options
                // skip the second request.
                var sensorOptions = module.GetCarParkSensorModuleOptions();
                if (sensorOptions != null && sensorOptions.InstallationMode.Value == (int)FENTATIA.ObjectModel.OptionModels.CarParkModels.AvailableModeSensor.Lane && module.Revision.Current > 6)
                {
                    BaseTaskParameters syncSensorInCounterTask = TaskParameterFactory.GetLaneSensorAboveModeInfo(module);
                    TasksHolder.Instance.RemoteSmart.Start(syncSensorInCounterTask);
                }
            }
        }

        /// <summary>
        /// Current installation
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();

        #endregion

    }
}
