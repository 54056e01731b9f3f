/*
 * Builds chart text from all checked sensor modules and puts it on the clipboard.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Filters {
    public class CopyChartToClipboard : ICommand {
        private readonly UcCarPark8ViewModel _ucCarPark8ViewModel;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Enabled only when at least one module is checked and no other work is running.
        /// </summary>
        public bool CanExecute(object parameter) {
            if (_ucCarPark8ViewModel == null) {
                return false;
            }

            // Return command is executable only when there are some checked modules
            return _ucCarPark8ViewModel.CheckedModules.Any() && _ucCarPark8ViewModel.IsNotWorking;
        }

        public CopyChartToClipboard(UcCarPark8ViewModel carPark8ViewModel) {
            _ucCarPark8ViewModel = carPark8ViewModel;
            _ucCarPark8ViewModel.PropertyChanged += CarPark8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents() {
            _ucCarPark8ViewModel.PropertyChanged -= CarPark8ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Re-evaluation is triggered only by the IsWorking and CheckedModules property names.
        /// </summary>
        private void CarPark8ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("CheckedModules")) {
                if (CanExecuteChanged != null) {
                    CanExecuteChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// A wait cursor and IsWorking = true mark the operation as busy, and that disables this
        /// and the sibling commands that test IsNotWorking.
        /// </summary>
        public void Execute(object parameter) {
            Mouse.OverrideCursor = Cursors.Wait;
            _ucCarPark8ViewModel.IsWorking = true;
            try {

            // The text is reset before appending, so each copy contains only the modules checked
            // now. The copy made by ToList keeps the loop independent of later changes to
            // CheckedModules.
            _ucCarPark8ViewModel.ChartDataText.ResetText();
            _ucCarPark8ViewModel.CheckedModules.ToList().ForEach(delegate (SensorData sensorData) {
                _ucCarPark8ViewModel.ChartDataText.AddToChartDataText(sensorData, false);
            }
            );

            // Copy to clipboard
            Clipboard.SetText(_ucCarPark8ViewModel.ChartDataText.GetChartDataText());

            } finally {
            // The flag and cursor are restored once SetText has returned or thrown.
            _ucCarPark8ViewModel.IsWorking = false;
            Mouse.OverrideCursor = null;
            }
        }
    }
}
