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
    /// Start get custom echo mask command
    /// </summary>
    public class GetCustomEchoMaskCommand : ICommand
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
        public GetCustomEchoMaskCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            // Without a WPF application the constructing thread's dispatcher is used, and
            // CanExecuteChanged is raised there.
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

            // This gate is the same as the set command's, so get and set become enabled and
            // disabled together.
            return _carParkDiagnosticManagerViewModel.IsControllerConnected
                   && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule == 1
                   && !_carParkDiagnosticManagerViewModel.IsWorking;
        }

        /// <summary>
        /// Deregister the events from parent view model.
        /// </summary>
        public void DeregisterEvents()
        {
            // Call this when the screen is discarded. Otherwise the view model's event keeps this
            // command alive and still notifying.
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
                // Only the three properties read by CanExecute trigger a re-query.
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
            // clearing all the graphs values
            _carParkDiagnosticManagerViewModel.EchoMaskGraphsValuesA.Clear();
            // All eight series are cleared whatever the module revision.
            _carParkDiagnosticManagerViewModel.EchoMaskGraphsValuesB.Clear();
            _carParkDiagnosticManagerViewModel.EchoMaskGraphsValuesC.Clear();
            _carParkDiagnosticManagerViewModel.EchoMaskGraphsValuesD.Clear();
            _carParkDiagnosticManagerViewModel.EchoMaskGraphsValuesE.Clear();
            _carParkDiagnosticManagerViewModel.EchoMaskGraphsValuesF.Clear();
            _carParkDiagnosticManagerViewModel.EchoMaskGraphsValuesG.Clear();
            _carParkDiagnosticManagerViewModel.EchoMaskGraphsValuesHeight.Clear();

            // Returning here leaves the graphs empty. The mask is requested only while the edit
            // panel is shown.
            if (!_carParkDiagnosticManagerViewModel.IsEchoMaskEditShown)
            {
                // clearing is needed as the user can press the get button many times, with different values each time,
                // therefore it is important to clear it every time this command is being executed.
                return;
            }

            // -1 means no module is selected, and nothing is sent.
            int moduleId = _carParkDiagnosticManagerViewModel.GetFirstSelectedModuleId();
            if (moduleId == -1)
            {
                return;
            }

            // The indexer result is cast with as, so an entry that is not an IModule ends the
            // command the same way as a missing one.
            IModule module = CurrInstallation[moduleId] as IModule;
            if (module == null) return; // defensive

            // The request goes through the shared RemoteSmart task runner. Nothing here waits for
            // or checks its result.
            BaseTaskParameters task = TaskParameterFactory.GetStartParametersForGetCustomEchoMask(module);
            TasksHolder.Instance.RemoteSmart.Start(task);
        }

        /// <summary>
        /// Current installation
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();

        #endregion

    }
}
