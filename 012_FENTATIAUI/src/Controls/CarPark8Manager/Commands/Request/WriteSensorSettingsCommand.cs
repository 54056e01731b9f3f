/*
 * Starts a remote task that writes the edited settings of every checked sensor module to the
 * controller. It is enabled only when modules are checked and a controller is connected. It
 * re-checks whenever IsControllerConnected or CheckedModules changes, and it stays subscribed
 * until DeregisterEvents is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.V2;

namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Request {
    public class WriteSensorSettingsCommand : System.Windows.Input.ICommand {
        private readonly UcCarPark8ViewModel _ucCarPark8ViewModel;

        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) {
            if (_ucCarPark8ViewModel == null) {
                return false;
            }

            return _ucCarPark8ViewModel.CheckedModules.Any() && _ucCarPark8ViewModel.IsControllerConnected;
        }

        public WriteSensorSettingsCommand(UcCarPark8ViewModel ucCarPark8ViewModel) {
            _ucCarPark8ViewModel = ucCarPark8ViewModel;
            _ucCarPark8ViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        public void DeregisterEvents() {
            _ucCarPark8ViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName.Equals("IsControllerConnected") || e.PropertyName.Equals("CheckedModules")) {
                if (CanExecuteChanged != null) {
                    CanExecuteChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// UpdateModelData is called on every checked entry before its lookup, whether or not the
        /// lookup yields a module. Only entries whose Id resolves to an IModule in CurrInstallation
        /// are collected.
        /// </summary>
        public void Execute(object parameter) {
            var modules = new List<IModule>();
            foreach (var e in _ucCarPark8ViewModel.CheckedModules.ToList()) {
                e.UpdateModelData();
                if (_ucCarPark8ViewModel.CurrInstallation[e.Id] is IModule module) {
                    modules.Add(module);
                }
            }

            // If no entry resolved, no task starts and IsWritingSettings is left unchanged.
            if (modules.Any()) {
                // Create parameters
                BaseTaskParameters parameters = Model.Tasks.V2.CarParkCalibrationCommand.TaskParameterFactory.GetStartParametersV8WriteSensorData(modules);

                // The V8 write-sensor-data parameters built from the collected modules are handed
                // to the RemoteSmart task runner. IsWritingSettings is set to true only after
                // Start returns.
                TasksHolder.Instance.RemoteSmart.Start(parameters);

                _ucCarPark8ViewModel.ActivityStatus.IsWritingSettings = true;
            }
        }
    }
}
