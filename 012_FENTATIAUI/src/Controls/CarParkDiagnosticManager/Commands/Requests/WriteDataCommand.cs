/*
 * WPF command that writes sensor data to the checked modules in the diagnostic manager. CanExecute
 * also requires a SelectedSensor, so the PropertyChanged handler listens for that name too.
 * Execute resolves each checked row that has a parent to an installation module and marks the row
 * as about to be written. It then starts one write task with all collected modules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;

using FENTATIA.UI.Extensions;
using IModule = FENTATIA.Model.Interfaces.IModule;
// ReSharper disable once CheckNamespace
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests
{
    public class WriteDataCommand : ICommand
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

        public bool CanExecute(object parameter)
        {
            if (_carParkDiagnosticManagerViewModel == null)
            {
                return false;
            }
            // All four conditions must hold. A null SelectedSensor disables the command even when
            // modules are checked.
            return _carParkDiagnosticManagerViewModel.IsControllerConnected && !_carParkDiagnosticManagerViewModel.IsWorking && _carParkDiagnosticManagerViewModel.SelectedSensor != null &&
                   _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0;
        }

        public WriteDataCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender,
            PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.IsWorking))
                || e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.NumberOfSelectedModule))
                || e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.IsControllerConnected))
                || e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.SelectedSensor)))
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

            // Rows with ParentId -1 are skipped, and the filtered query is enumerated lazily as
            // the loop runs.
            foreach (var item in _carParkDiagnosticManagerViewModel.SensorsSource.Where(p => p.ParentId != -1).Where(p => p.IsChecked))
            {
                IModule destModule = CurrInstallation[item.Id] as IModule;

                if (destModule != null && destModule.GetCompiledAddress() > 0)
                {
                    modulesAll.Add(destModule);

                    // The row status is set before any task starts, and only for rows that
                    // qualified. Rows without a module or without a positive compiled address keep
                    // their previous status.
                    item.ModuleDataStatus = (int)ModuleDataStatusEnum.DataIsAboutToBeWritten;
                }
            }

            // If nothing qualified, no task starts and no row status has been changed.
            if (modulesAll.Any())
            {
                // The factory receives only the module list, so the data to be written is not
                // passed in from this command.
                BaseTaskParameters startParams =TaskParameterFactory.WriteSensorData(modulesAll);
                Model.Tasks.V2.TasksHolder.Instance.RemoteSmart.Start(startParams);
            }
        }
        #endregion
    }
}
