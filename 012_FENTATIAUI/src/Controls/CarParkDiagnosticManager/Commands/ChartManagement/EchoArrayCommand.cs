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
    /// Send request command for echo array information
    /// </summary>
    public class EchoArrayCommand : ICommand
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

        /// <summary>
        /// Timer for timing of the carpark calibration command timout
        /// </summary>
        private readonly DispatcherTimer _timerSendCommand;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the command
        /// </summary>
        /// <param name="carParkDiagnosticManagerViewModel">Reference to controller view model</param>
        public EchoArrayCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            // The DispatcherTimer created below uses the dispatcher of the constructing thread,
            // which is not necessarily _dispatcher.
            _dispatcher = System.Windows.Application.Current?.Dispatcher ?? System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;

            // register for changes on the working state of the parent view model
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;

            // start create timer of 5 seconds to send the request each timer sample
            _timerSendCommand = new DispatcherTimer();

            // Ticks run on the timer's dispatcher thread, so EchoArrayRequest reads the view model
            // there.
            _timerSendCommand.Tick += OnTimerSendCommandTick;
            // The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, giving 5
            // seconds between requests.
            _timerSendCommand.Interval = new TimeSpan(0, 0, 0, 5, 0);
            // stop the timer at the same time for safety
            _timerSendCommand.Stop();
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

            // There is no IsWorking check, so polling can be switched on or off, and the off
            // request sent, while other work runs.
            return _carParkDiagnosticManagerViewModel.IsControllerConnected
                   && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule == 1;
        }
        
        /// <summary>
        /// This stops polling without unsubscribing; Execute can start it again.
        /// </summary>
        public void StopTimer()
        {
            _timerSendCommand.Stop();
        }


        /// <summary>
        /// Deregister the events from parent view model.
        /// </summary>
        public void DeregisterEvents()
        {
            // A running DispatcherTimer is kept alive by its dispatcher. It must be stopped here,
            // or it would keep sending requests after the command is dropped.
            _timerSendCommand.Stop();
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
            // verify there is one and only one module has been selected and it has a valid ID
            int moduleId = _carParkDiagnosticManagerViewModel.GetFirstSelectedModuleId();
            // Ids of zero or below end here without touching the timer, so a poll already running
            // keeps going.
            if (moduleId <= 0)
            {
                return; // cannot start the command without the selected module
            }

            // get the selected module from installation
            IModule module = CurrInstallation[moduleId] as IModule;
            if (module == null) return; // defensive

            // if this the first request, need to send very soon and not after 5 second as for timeout of the next requests
            if (_carParkDiagnosticManagerViewModel.EchoArrayIsEnabled)
            {
                // call send request manually and start timer for each 5 seconds
                EchoArrayRequest();
                // The first request is sent at once because the timer's first tick comes only
                // after a full 5-second interval.
                _timerSendCommand.Start();
            }
            else
            {
                // stop the timer if running and request the off command
                _timerSendCommand.Stop();
                // The timer is stopped before the off request so no later tick sends an enabled
                // request. EchoArrayIsEnabled is false on this path, so the request switches the
                // array off.
                BaseTaskParameters task = TaskParameterFactory.GetStartParametersForEchoArray(module, 
                    _carParkDiagnosticManagerViewModel.EchoArrayIsEnabled);
                TasksHolder.Instance.RemoteSmart.Start(task);
            }
        }

        /// <summary>
        /// Timer tick event, colling the command implementation with timeout of 5 seconds to prevent from module TO
        /// </summary>
        /// <param name="sender">Reference to timer</param>
        /// <param name="e">Event arguments, not used in this case</param>
        private void OnTimerSendCommandTick(object sender, EventArgs e)
        {
            // send request by timer
            EchoArrayRequest();
        }

        /// <summary>
        /// Send the request for echo array information
        /// </summary>
        private void EchoArrayRequest()
        {
            // verify there is one and only one module has been selected and it has a valid ID
            int moduleId = _carParkDiagnosticManagerViewModel.GetFirstSelectedModuleId();
            // Each tick reads the current selection, so selecting another module while polling
            // sends to that module.
            if (moduleId == -1)
            {
                return; // cannot start the command without the selected module
            }

            // get the selected module from installation
            if (CurrInstallation[moduleId] is IModule module && _carParkDiagnosticManagerViewModel.EchoArrayIsEnabled)
            {
                // EchoArrayIsEnabled is checked again, so a tick that runs after polling was
                // switched off sends nothing.
                BaseTaskParameters task =
                    TaskParameterFactory.GetStartParametersForEchoArray(module,_carParkDiagnosticManagerViewModel.EchoArrayIsEnabled );
                TasksHolder.Instance.RemoteSmart.Start(task);
            }
        }

        /// <summary>
        /// Current installation
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();

        #endregion

    }
}
