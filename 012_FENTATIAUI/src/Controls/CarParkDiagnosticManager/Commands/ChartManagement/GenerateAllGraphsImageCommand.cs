/*
 * Starts a device task that reads every chart for the single selected module. For some module
 * kinds it also starts a second task that reads lane sensor above-mode information. Availability
 * depends on three view-model properties: controller connection, exactly one selected module, and
 * not working. PropertyChanged notifications for these properties re-raise CanExecuteChanged on
 * the dispatcher. Unlike GenerateChartsFileCommand, this command passes false to the all-graphs
 * parameter factory, and it does not wait for results.
 */
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;
    using FENTATIA.ObjectModel.OptionModels.CarParkModels;

    using FENTATIA.UI.Extensions;
    using IModule = FENTATIA.Model.Interfaces.IModule;
    public class GenerateAllGraphsImageCommand : ICommand
    {
        private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
        private readonly Dispatcher _dispatcher;

        /// <inheritdoc />
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Gets the dispatcher
        /// </summary>
        protected Dispatcher Dispatcher => _dispatcher;

        /// <summary>
        /// All three conditions must hold. With two modules selected, or while a task is running,
        /// the command stays disabled.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_carParkDiagnosticManagerViewModel == null)
            {
                return false;
            }

            return _carParkDiagnosticManagerViewModel.IsControllerConnected && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule == 1 && _carParkDiagnosticManagerViewModel.IsNotWorking;
        }

        public GenerateAllGraphsImageCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // These three properties are exactly the inputs of CanExecute, so a change to any of
            // them forces WPF to re-query availability.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals(nameof(UcCarParkDiagnosticManagerViewModel.NumberOfSelectedModule)) || e.PropertyName.Equals(nameof(UcCarParkDiagnosticManagerViewModel.IsControllerConnected)))
            {
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // A result of -1 means no module is selected, and the command then does nothing.
            var moduleId = _carParkDiagnosticManagerViewModel.GetFirstSelectedModuleId();
            if (moduleId != -1)
            {
                if (CurrInstallation[moduleId] is IModule module)
                {
                    // The boolean passed here is false, while the chart-file command passes true
                    // for the same factory method.
                    var taskParams = TaskParameterFactory.GetStartParametersForAllGraphs(module, false);
                    FENTATIA.Model.Tasks.V2.TasksHolder.Instance.RemoteSmart.Start(taskParams);

                    // Counter modules need only a revision above 6 for the extra task. Sensor
                    // modules also need options and an InstallationMode value of 0. Any other part
                    // number gets only the all-graphs task.
                    if (module.PartNumber.IsCarParkCounterModule())
                    {
                        if (module.Revision.Current > 6)
                        {
                            var startParams = TaskParameterFactory.GetLaneSensorAboveModeInfo(module);
                            FENTATIA.Model.Tasks.V2.TasksHolder.Instance.RemoteSmart.Start(startParams);
                        }
                    }
                    else if (module.PartNumber.IsCarParkSensorModule())
                    {
                        var options = module.GetCarParkSensorModuleOptions();
                        // A sensor module with revision 7 but InstallationMode 1 gets no second
                        // task. The same happens when its options are null.
                        if (options != null && options.InstallationMode.Value == 0 && module.Revision.Current > 6)
                        {
                            var startParams = TaskParameterFactory.GetLaneSensorAboveModeInfo(module);
                            FENTATIA.Model.Tasks.V2.TasksHolder.Instance.RemoteSmart.Start(startParams);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the installation singleton on each access instead of caching it.
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();
    }
}
