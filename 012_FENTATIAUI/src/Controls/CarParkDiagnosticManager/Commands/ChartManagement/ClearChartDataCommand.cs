/*
 * Calls Clear on the chart series and raw value maps of UcCarParkDiagnosticManagerViewModel, and
 * is enabled only while the view model reports IsNotWorking. The constructor subscribes to the
 * view model's PropertyChanged. On each IsWorking notice the command raises CanExecuteChanged
 * through the dispatcher it captured, so bound controls re-query CanExecute. DeregisterEvents
 * removes that subscription again.
 */
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.UI.Extensions;

    /// <summary>
    /// Empties the echo array, image and mask charts of the view model and their raw values.
    /// Enabled only while the view model is not working.
    /// </summary>
    public class ClearChartDataCommand : ICommand
    {
        private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
        private readonly Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected Dispatcher Dispatcher => _dispatcher;

        public ClearChartDataCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            // Uses the application's dispatcher when an application exists, otherwise the
            // dispatcher of the thread that builds the command.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        public bool CanExecute(object parameter)
        {
            if (_carParkDiagnosticManagerViewModel == null)
            {
                return false;
            }

            // Only an IsWorking notice triggers a re-query. IsNotWorking therefore has to change
            // together with an IsWorking notice, or the enabled state shown by bound controls will
            // not refresh.
            return _carParkDiagnosticManagerViewModel.IsNotWorking;
        }

        public void DeregisterEvents()
        {
            // Until this runs, the view model's event keeps a reference to this command. The
            // command stays reachable and keeps reacting for as long as the view model lives.
            _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
            {
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            var vm = _carParkDiagnosticManagerViewModel;
            // The display series are used with no null check, so each must hold a collection when
            // this runs. Clear is called on the existing instances, so the view model's property
            // setters are not involved and raise no notice. The raw maps below use a
            // null-conditional call and are skipped when null.
            vm.EchoArrayGraphsValues.Clear();
            vm.EchoImageGraphsValues.Clear();
            vm.EchoMaskGraphsValuesA.Clear();
            vm.EchoMaskGraphsValuesB.Clear();
            vm.EchoMaskGraphsValuesC.Clear();
            vm.EchoMaskGraphsValuesD.Clear();
            vm.EchoMaskGraphsValuesE.Clear();
            vm.EchoMaskGraphsValuesF.Clear();
            vm.EchoMaskGraphsValuesG.Clear();
            vm.EchoMaskGraphsValuesHeight.Clear();
            vm.EchoMaskGraphsValuesMain.Clear();
            vm.EchoMaskGraphsValuesMaxDistance.Clear();
            vm.EchoArrayGraphsRaw?.Clear();
            vm.EchoImageGraphsRaw?.Clear();
            vm.EchoMaskGraphsRaw?.Clear();
        }
    }
}
