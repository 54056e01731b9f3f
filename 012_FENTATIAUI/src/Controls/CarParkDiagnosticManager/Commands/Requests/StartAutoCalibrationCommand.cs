/*
 * WPF command that starts auto calibration on the sensors checked in the diagnostic manager. If
 * any checked sensor row with a parent is Busy or Red, a modal warning dialog lets the user cancel
 * or choose which checked sensors to calibrate by status. Otherwise the view model's selected
 * modules are used directly. Both paths that proceed clear the diagnostic error list first, so
 * calibration starts with no pending error entries. The chosen ids are resolved through the
 * installation, and if any module results, one calibration task is started with the view model's
 * EnableLocalCalibration value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Tasks;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.WarningWindow;

using FENTATIA.UI.Extensions;
using IModule = FENTATIA.Model.Interfaces.IModule;
// ReSharper disable once CheckNamespace
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests
{
    public class StartAutoCalibrationCommand : ICommand
    {
        #region Properties

        private Model.Installation.Installation CurrInstallation => Model.Installation.Installation.GetInstance();

        public event EventHandler CanExecuteChanged;

        #endregion
        #region Fields

        private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        #endregion

        #region Constructors

        /// <summary>
        /// Same rule as the other selection-based request commands: connected, not working and at
        /// least one selected module.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_carParkDiagnosticManagerViewModel == null)
            {
                return false;
            }
            return _carParkDiagnosticManagerViewModel.IsControllerConnected && !_carParkDiagnosticManagerViewModel.IsWorking &&
                _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0;
        }

        public StartAutoCalibrationCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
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
            if (e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.IsWorking))
                || e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.NumberOfSelectedModule))
                || e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.IsControllerConnected)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }
        #endregion

        #region Overrides

        public void Execute(object parameter)
        {
            List<IModule> modulesAll = new List<IModule>();


            // Rows with ParentId -1 are excluded from this check and from every selection below.
            // The dialog is shown only when at least one remaining checked row is Busy or Red. For
            // example, three checked Green rows go straight to the else branch.
            if (_carParkDiagnosticManagerViewModel.SensorsSource.Where(p => p.ParentId != -1).Where(p => p.IsChecked).Any(p => p.ModuleStatus == SensorStatusType.Busy || p.ModuleStatus == SensorStatusType.Red))
            {
                WarningOccupiedWindow warningOccupiedWindow = new WarningOccupiedWindow();
                // ShowDialog blocks until the window closes. If the user does not confirm,
                // modulesAll stays empty and no task is started.
                warningOccupiedWindow.ShowDialog();
                if (warningOccupiedWindow.ViewModel.IsConfirm)
                {
                    //Clear all alarm icons when start calibration
                    _carParkDiagnosticManagerViewModel.DiagnosticErrorSource.Clear();

                    // Starts empty, so a SelectedOption outside the three handled cases leaves
                    // nothing to calibrate.
                    List<int> destId = new List<int>();

                    switch (warningOccupiedWindow.ViewModel.SelectedOption)
                    {
                        // Keeps only the Green rows among the checked ones, so a checked Busy or
                        // Red sensor is left uncalibrated.
                        case AvailableWarning.CalibrateOnlyEmpty:
                            destId =
                                _carParkDiagnosticManagerViewModel.SensorsSource.Where(p => p.ParentId != -1)
                                    .Where(p => p.IsChecked)
                                    .Where(p => p.ModuleStatus == SensorStatusType.Green)
                                    .Select(p => p.Id).ToList();
                            break;
                        case AvailableWarning.CalibrateOnlyEmptyAndYellow:
                            destId =
                                _carParkDiagnosticManagerViewModel.SensorsSource.Where(p => p.ParentId != -1)
                                    .Where(p => p.IsChecked)
                                    .Where(p => p.ModuleStatus == SensorStatusType.Green || p.ModuleStatus == SensorStatusType.Red)
                                    .Select(p => p.Id).ToList();
                            break;
                        // Calibrates every checked row regardless of status, including the Busy or
                        // Red rows that triggered the warning.
                        case AvailableWarning.CalibrateAll:
                            destId =
                                _carParkDiagnosticManagerViewModel.SensorsSource.Where(p => p.ParentId != -1)
                                    .Where(p => p.IsChecked)
                                    .Select(p => p.Id).ToList();
                            break;
                    }

                    foreach (int guId in destId)
                    {
                        if (guId > 0)
                        {
                            IModule destModule = CurrInstallation[guId] as IModule;

                            // Only a null result is filtered here. There is no compiled address
                            // check before the module is added, unlike in the other request
                            // commands.
                            if (destModule != null)
                            {
                                modulesAll.Add(destModule);
                                
                            }
                        }
                    }
                }
            }
            else
            {
                // The error list is cleared before the selection is read, even when no module ends
                // up being calibrated.
                _carParkDiagnosticManagerViewModel.DiagnosticErrorSource.Clear();
                List<int> destId = _carParkDiagnosticManagerViewModel.GetSelectedModules();

                foreach (int guId in destId)
                {
                    if (guId > 0)
                    {
                        IModule destModule = CurrInstallation[guId] as IModule;

                        if (destModule != null)
                        {
                            modulesAll.Add(destModule);
                        }
                    }
                }
            }

            // Covers the cancelled dialog and any selection that resolves to no modules.
            if (modulesAll.Count > 0)
            {
                BaseTaskParameters startParams =Model.Tasks.V2.CarParkCalibrationCommand.TaskParameterFactory.GetStartParametersForStartAutoCalibration(modulesAll, true, _carParkDiagnosticManagerViewModel.EnableLocalCalibration);
                Model.Tasks.V2.TasksHolder.Instance.RemoteSmart.Start(startParams);
            }
        }

        #endregion
    }
}
