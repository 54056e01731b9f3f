/*
 * WPF command that asks the task system to reread data from the sensors checked in the diagnostic
 * sensor list. CanExecute depends on the controller connection, the IsWorking flag and
 * NumberOfSelectedModule. The PropertyChanged subscription raises CanExecuteChanged on the
 * dispatcher when any of these changes. Execute sorts the checked sensors and resolves each one to
 * an installation module with a positive compiled address. It starts one refresh task, and only if
 * at least one module qualifies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Tasks;

using FENTATIA.UI.Extensions;
using IModule = FENTATIA.Model.Interfaces.IModule;
// ReSharper disable once CheckNamespace
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests
{
    public class RefreshDataCommand : ICommand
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
            return _carParkDiagnosticManagerViewModel.IsControllerConnected && !_carParkDiagnosticManagerViewModel.IsWorking &&
                _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0;
        }

        public RefreshDataCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        /// <summary>
        /// Removes the handler added in the constructor, so the view model no longer holds a
        /// reference to this command.
        /// </summary>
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

            foreach (var item in _carParkDiagnosticManagerViewModel.SensorsSource.Where(p=>p.IsChecked).OrderBy(p => p.Lane).ThenBy(p=>p.Line).ThenBy(p=>p.Position).ToList())
            {
                // Unlike the ParentId-filtered queries in the other commands, every checked row is
                // looked up here. Rows whose Id does not map to an IModule are skipped.
                IModule destModule = CurrInstallation[item.Id] as IModule;
                if (destModule != null && destModule.GetCompiledAddress() > 0)
                {
                    modulesAll.Add(destModule);

                }
            }

            // When no module qualifies, no task is started, even though CanExecute allowed the
            // call.
            if (modulesAll.Any())
            {
                BaseTaskParameters startParams = Model.Tasks.V2.CarParkCalibrationCommand.TaskParameterFactory.GetStartParametersForRefreshDataAsList(modulesAll, true);
                Model.Tasks.V2.TasksHolder.Instance.RemoteSmart.Start(startParams);
            }
        }
        #endregion
    }
}
