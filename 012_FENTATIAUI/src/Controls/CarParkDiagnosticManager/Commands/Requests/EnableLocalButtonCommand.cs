/*
 * WPF command that starts the enable-local-button task for the modules selected in the diagnostic
 * manager. CanExecute reads three view-model values. The command listens to the view model's
 * PropertyChanged so it can raise CanExecuteChanged on the dispatcher whenever one of those values
 * changes. Execute resolves the selected ids through the installation singleton and keeps only
 * modules with a positive compiled address. It then starts one remote task that carries the view
 * model's EnableLocalCalibration value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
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
    public class EnableLocalButtonCommand : ICommand
    {
        #region Properties

        /// <summary>
        /// Resolved on every access rather than cached, so Execute looks modules up in whatever
        /// instance GetInstance returns at that moment.
        /// </summary>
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

        public EnableLocalButtonCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            // Falls back to the current thread's dispatcher when no WPF Application exists, so the
            // command can still raise CanExecuteChanged when built outside a running application.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        /// <summary>
        /// Removes the handler the constructor added. Until this is called, the view model's event
        /// keeps a reference to this command.
        /// </summary>
        public void DeregisterEvents()
        {
            _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these three names feed CanExecute, so other property changes do not make WPF
            // requery the command.
            if (e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.IsWorking))
                || e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.NumberOfSelectedModule))
                || e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.IsControllerConnected)))
            {
                // The event is raised through the captured dispatcher so that bound controls,
                // which belong to the UI thread, are notified there.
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

            List<int> destId = _carParkDiagnosticManagerViewModel.GetSelectedModules();

            foreach (int guId in destId)
            {
                // Ids of zero or below are skipped before lookup. Modules that are not IModule or
                // have no positive compiled address are also dropped, so the list may end up
                // empty, and the task is started even then.
                if (guId > 0)
                {
                    IModule destModule = CurrInstallation[guId] as IModule;

                    if (destModule != null && destModule.GetCompiledAddress() > 0)
                    {
                        modulesAll.Add(destModule);
                    }
                }
            }

            BaseTaskParameters startParams = Model.Tasks.V2.CarParkCalibrationCommand.TaskParameterFactory.GetStartParametersForEnableLocalButtonAsList(modulesAll, false, _carParkDiagnosticManagerViewModel.EnableLocalCalibration);
            Model.Tasks.V2.TasksHolder.Instance.RemoteSmart.Start(startParams);
        }
        #endregion
    }
}
