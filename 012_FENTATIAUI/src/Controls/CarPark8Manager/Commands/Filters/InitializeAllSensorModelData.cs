/*
 * Resets the CarPark V8 base options of every checked sensor module in the current installation.
 * It is enabled only when modules are checked and no work is running, and it re-evaluates when
 * IsWorking or CheckedModules changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;

namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Filters {
    public class InitializeAllSensorModelData : System.Windows.Input.ICommand {
        private readonly UcCarPark8ViewModel _ucCarPark8ViewModel;

        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) {
            if (_ucCarPark8ViewModel == null) {
                return false;
            }

            // Return command is executable only when there are some checked modules
            return _ucCarPark8ViewModel.CheckedModules.Any() && _ucCarPark8ViewModel.IsNotWorking;
        }

        public InitializeAllSensorModelData(UcCarPark8ViewModel carPark8ViewModel) {
            _ucCarPark8ViewModel = carPark8ViewModel;
            _ucCarPark8ViewModel.PropertyChanged += CarPark8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents() {
            _ucCarPark8ViewModel.PropertyChanged -= CarPark8ViewModel_PropertyChanged;
        }

        private void CarPark8ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("CheckedModules")) {
                if (CanExecuteChanged != null) {
                    CanExecuteChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// While the loop runs, the wait cursor is shown and IsWorking is true, so commands gated
        /// on IsNotWorking are disabled for that time.
        /// </summary>
        public void Execute(object parameter) {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            _ucCarPark8ViewModel.IsWorking = true;

            // Each checked entry is looked up in CurrInstallation by its Id. Entries whose lookup
            // is not an IModule are skipped, as are modules with no V8 base options. So with three
            // checked modules of which one has no options, two Reset calls happen. The loop walks
            // a ToList copy.
            foreach (var sensorData in _ucCarPark8ViewModel.CheckedModules.ToList()) {
                // Select sensor data (all aggregators) based on the modules ID
                if (_ucCarPark8ViewModel.CurrInstallation[sensorData.Id] is IModule module) {
                    CarParkBaseOptions carConfig = module.GetCarParkV8BaseOptions();
                    if (carConfig != null) {
                        carConfig.Reset();
                    }
                }
            }

            _ucCarPark8ViewModel.IsWorking = false;
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
    }
}
