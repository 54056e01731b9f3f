/*
 * Builds chart text from all checked sensor modules and saves it to a text file chosen in a save
 * dialog. Enabling follows the same rule as the clipboard variant: checked modules present and no
 * work running, re-checked when IsWorking or CheckedModules changes.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Input;
using FENTATIA.Model.Configurations;

namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Filters {
    public class CopyChartToFile : ICommand {
        private readonly UcCarPark8ViewModel _ucCarPark8ViewModel;

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) {
            if (_ucCarPark8ViewModel == null) {
                return false;
            }

            // Return command is executable only when there are some checked modules
            return _ucCarPark8ViewModel.CheckedModules.Any() && _ucCarPark8ViewModel.IsNotWorking;
        }

        public CopyChartToFile(UcCarPark8ViewModel carPark8ManagerViewModel) {
            _ucCarPark8ViewModel = carPark8ManagerViewModel;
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
        /// Sets the wait cursor and the busy flag first, so the related commands are disabled while
        /// the text is built and the dialog is open.
        /// </summary>
        public void Execute(object parameter) {
            Mouse.OverrideCursor = Cursors.Wait;
            _ucCarPark8ViewModel.IsWorking = true;

            // Resets the chart text, then appends each module from a ToList copy of the checked
            // modules, so the saved text reflects only the current selection.
            _ucCarPark8ViewModel.ChartDataText.ResetText();
            _ucCarPark8ViewModel.CheckedModules.ToList().ForEach(delegate (SensorData sensorData)
            {
                _ucCarPark8ViewModel.ChartDataText.AddToChartDataText(sensorData, false);
            }
            );

            // The suggested name ends with the current local time, formatted with the invariant
            // culture to minute precision. Dashes and an underscore replace the date and time
            // separators, which keeps the name usable as a file name.
            FileInfo fileInfo = ConfigurationModel.DialogHelper.GetSaveFileDialog(
                "txt",
                "Txt (*.txt)|*.txt",
                $"CPv8 sensor data {DateTime.Now.ToString("yyyy-MM-dd_HH-mm", CultureInfo.InvariantCulture)}"
            );

            // A null result skips writing.
            if (fileInfo != null) {
                // Any exception from the write is caught and discarded without a message.
                // Execution then continues to the reset of the busy flag and cursor below.
                try {
                    File.WriteAllText(fileInfo.FullName, _ucCarPark8ViewModel.ChartDataText.GetChartDataText());
                }
                catch {
                }
            }

            _ucCarPark8ViewModel.IsWorking = false;
            Mouse.OverrideCursor = null;
        }
    }
}
