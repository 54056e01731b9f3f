/*
 * Sets IsDone on UcCarParkDiagnosticManagerViewModel when executed. The constructor subscribes to
 * the view model's PropertyChanged and relays IsWorking notices as CanExecuteChanged through the
 * captured dispatcher. CanExecute depends only on whether a view model was given, so its answer
 * stays the same for the command's lifetime.
 */
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.UI.Extensions;

    /// <summary>
    /// ConfirmCommand command used when the user confirms the current work: the view model is
    /// marked done, and the window that hosts it closes.
    /// </summary>
    public class ConfirmCommand : ICommand
    {
        private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
        private readonly Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected Dispatcher Dispatcher => _dispatcher;

        public ConfirmCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        public bool CanExecute(object parameter)
        {
            return _carParkDiagnosticManagerViewModel != null;
        }

        public void DeregisterEvents()
        {
            // Call this before dropping the command. Otherwise the view model's event keeps it
            // reachable and it keeps raising CanExecuteChanged on every IsWorking notice.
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
            // Execute does not consult CanExecute or IsWorking. It sets IsDone whenever it is
            // called and does nothing else; what follows from IsDone becoming true is up to the
            // view model.
            _carParkDiagnosticManagerViewModel.IsDone = true;
        }
    }
}
