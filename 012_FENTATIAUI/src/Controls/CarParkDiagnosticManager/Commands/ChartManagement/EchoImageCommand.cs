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
    /// Start update echo image command
    /// </summary>
    public class EchoImageCommand : ICommand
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
        public EchoImageCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            // Without a WPF application the constructing thread's dispatcher is used for the
            // notifications.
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

            // IsNotWorking is read here while the handler listens for "IsWorking". The result is
            // refreshed only if the view model raises IsWorking whenever IsNotWorking changes.
            return _carParkDiagnosticManagerViewModel.IsControllerConnected
                   && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule == 1
                   && _carParkDiagnosticManagerViewModel.IsNotWorking;
        }

        /// <summary>
        /// Deregister the events from parent view model.
        /// </summary>
        public void DeregisterEvents()
        {
            // Call this before dropping the command; the view model's event otherwise keeps it
            // alive.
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
                // Other properties do not affect CanExecute and are skipped.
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
            // -1 means no module is selected, and nothing is requested.
            if (moduleId == -1)
            {
                return;
            }

            // A missing entry or one that is not an IModule ends the command silently.
            IModule module = CurrInstallation[moduleId] as IModule;
            if (module == null) return; // defensive

            // A single request is started per execution; no timer or retry is involved.
            BaseTaskParameters task = TaskParameterFactory.GetStartParametersForEchoImage(module);
            TasksHolder.Instance.RemoteSmart.Start(task);
        }

        /// <summary>
        /// Current installation
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();

        #endregion

    }
}
