/*
 * WPF command that sends the view model's VacantDistance to the modules returned by
 * GetInDiagnosticErrorModules. It then requests fresh data from those modules and removes their
 * entries from the error list. CanExecute requires a connected controller, no work in progress and
 * at least one entry in DiagnosticErrorSource. For that reason the command subscribes both to
 * view-model property changes and to the collection's changes. Execute starts the override task
 * before the refresh task on the same RemoteSmart holder. Only afterwards does it remove the
 * processed entries, which raises CollectionChanged and can disable the command once the list is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Extensions;

using FENTATIA.UI.Extensions;
using IModule = FENTATIA.Model.Interfaces.IModule;
// ReSharper disable once CheckNamespace
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests
{
    public class OverrideVacantDistanceCommand : ICommand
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
            // Unlike the selection-based request commands, this checks the error list count
            // instead of NumberOfSelectedModule. It can therefore run with nothing selected, as
            // long as an error entry exists.
            return _carParkDiagnosticManagerViewModel.IsControllerConnected && !_carParkDiagnosticManagerViewModel.IsWorking
                                                                            && _carParkDiagnosticManagerViewModel
                                                                                .DiagnosticErrorSource.Count >
                                                                            0;
        }

        public OverrideVacantDistanceCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
            // Needed because adding or removing error entries changes the result of CanExecute
            // without raising PropertyChanged on the view model.
            _carParkDiagnosticManagerViewModel.DiagnosticErrorSource.CollectionChanged +=
                DiagnosticErrorSource_CollectionChanged;
        }

        public void DeregisterEvents()
        {
            _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        /// <summary>
        /// Every add, remove or clear on the error list triggers a requery, since the count is part
        /// of CanExecute.
        /// </summary>
        private void DiagnosticErrorSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Dispatcher.InvokeIfRequired(() =>
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            }, DispatcherPriority.Normal);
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
            
            List<IModule> modulesWithInDiagData = new List<IModule>();
            List<DiagnosticModuleData> diagnosticModuleDatas =_carParkDiagnosticManagerViewModel.GetInDiagnosticErrorModules();
            foreach (DiagnosticModuleData item in diagnosticModuleDatas)
            {
                // Entries are left out of both tasks when their ModuleId is not positive, when the
                // installation has no IModule for the id, or when the compiled address is not
                // positive. Such entries are still removed from DiagnosticErrorSource below.
                if (item.ModuleId > 0)
                {
                    IModule inDiagModule = CurrInstallation[item.ModuleId] as IModule;

                    if (inDiagModule != null && inDiagModule.GetCompiledAddress() > 0)
                    {
                        modulesWithInDiagData.Add(inDiagModule);
                    }
                }
            }

            // The override task is started before the refresh task, and both receive the same
            // filtered module list.
            Model.Tasks.BaseTaskParameters startParams =Model.Tasks.V2.CarParkCalibrationCommand.TaskParameterFactory.GetStartParametersForOverrideVacantDistanceAsList(modulesWithInDiagData, _carParkDiagnosticManagerViewModel.VacantDistance, false);
            Model.Tasks.V2.TasksHolder.Instance.RemoteSmart.Start(startParams);

            Model.Tasks.BaseTaskParameters refreshDataParams = Model.Tasks.V2.CarParkCalibrationCommand.TaskParameterFactory.GetStartParametersForRefreshDataAsList(modulesWithInDiagData, true);
            Model.Tasks.V2.TasksHolder.Instance.RemoteSmart.Start(refreshDataParams);

            //Remove the module executed from diag list
            foreach (var diagnosticModuleData in diagnosticModuleDatas)
            {
                // Removal uses the entries returned by GetInDiagnosticErrorModules, including
                // those that were filtered out above. Each removal raises CollectionChanged and
                // thus a CanExecuteChanged on the dispatcher.
                _carParkDiagnosticManagerViewModel.DiagnosticErrorSource.Remove(diagnosticModuleData);
            }
        }
        #endregion
    }
}
