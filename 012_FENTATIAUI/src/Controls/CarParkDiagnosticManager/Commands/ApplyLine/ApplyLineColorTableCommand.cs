/*
 * Copies the view model's LineColorTable onto each checked line-module entry in SensorsSource, on
 * a thread started by Execute. The copy is bracketed by IsWorking true and false. The command
 * follows the view model's PropertyChanged events and re-raises CanExecuteChanged for the three
 * properties that CanExecute depends on.
 */
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ApplyLine
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;

    using FENTATIA.UI.Extensions;
    public class ApplyLineColorTableCommand : ICommand
    {
        #region Fields

        private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
        private readonly Dispatcher _dispatcher;

        #endregion Fields

        #region Constructors

        public ApplyLineColorTableCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            // This dispatcher is fixed at construction. It is the application's dispatcher if an
            // Application exists, else the constructing thread's own dispatcher.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
            // The subscription lasts until DeregisterEvents is called; until then the view model
            // keeps this command alive.
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        #endregion Constructors

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion Events

        #region Properties

        protected Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        #endregion Properties

        #region Methods

        public bool CanExecute(object parameter)
        {
            if (_carParkDiagnosticManagerViewModel == null)
            {
                return false;
            }

            // Needs a connected controller, a selection count above zero and IsNotWorking true. A
            // count of 0 alone is enough to return false.
            return _carParkDiagnosticManagerViewModel.IsControllerConnected
                && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0
                && _carParkDiagnosticManagerViewModel.IsNotWorking;
        }

        public void DeregisterEvents()
        {
            _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        public void Execute(object parameter)
        {
            // Execute does not block. A second call while a copy runs starts another thread,
            // unless CanExecute has kept it from being invoked.
            var thread = new Thread(UpdateModuleData);
            thread.Start();
        }

        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.IsWorking))
                || e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.NumberOfSelectedModule))
                || e.PropertyName.Equals(nameof(_carParkDiagnosticManagerViewModel.IsControllerConnected)))
            {
                // CanExecuteChanged is marshalled through the stored dispatcher at Normal
                // priority, since IsWorking can change on the worker thread.
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged(this, new EventArgs());

                }, DispatcherPriority.Normal);
            }
        }

        private void UpdateModuleData()
        {
            _carParkDiagnosticManagerViewModel.IsWorking = true;
            // Only entries with IsChecked equal to true pass; unchecked entries are never touched.
            var moduleDatas = _carParkDiagnosticManagerViewModel.SensorsSource.Where(p => p.IsChecked == true);
            foreach (var moduleData in moduleDatas)
            {
                // Among the checked entries, those that are not line modules are skipped. For
                // example, with two checked entries of which only one is a line module, that one
                // alone gets LineColorTable.
                if (moduleData.IsLineModule)
                {
                    moduleData.ColorTable = _carParkDiagnosticManagerViewModel.LineColorTable;
                }
            }
            _carParkDiagnosticManagerViewModel.IsWorking = false;
        }

        #endregion Methods
    }
}
