/*
 * Empties the two log collections of UcDaliModuleType8ViewModel when executed, clearing StatusLog
 * first and then WriteLog. CanExecute only checks that the view model reference is set. The
 * constructor subscribes to PropertyChanged, and an IsWorking change re-raises CanExecuteChanged
 * on the stored dispatcher. DeregisterEvents detaches that handler again.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Controls.DaliModuleType8Manager;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class ClearLogsCommand : ICommand
    {
        #region Fields

        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// Chosen once in the constructor and never replaced, so every CanExecuteChanged raise goes
        /// through the same dispatcher.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region ICommand members

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Properties

        protected System.Windows.Threading.Dispatcher Dispatcher
        { get { return _dispatcher; } }

        #endregion

        #region Methds

        public bool CanExecute(object parameter)
        {
            return !(_ucDaliModuleType8ViewModel == null);
        }

        /// <summary>Initializes a new instance of the ClearLogsCommand class.</summary>
        public ClearLogsCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            // If no Application exists, Dispatcher.CurrentDispatcher returns the dispatcher for
            // the constructing thread, creating one if needed.
            _dispatcher = (Application.Current != null) ?
                Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            // Pairs with DeregisterEvents; without that call, the view model keeps this command
            // alive through the handler.
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This is used to manage Label Controls IsEnabled updating status.
            if (e.PropertyName.Equals("IsWorking"))
            {
                // The handler list is read inside the lambda, so it is the list at the time the
                // dispatcher runs the lambda, not at the time of the property change.
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Both logs are cleared in one step, with no confirmation and no check for emptiness.
            _ucDaliModuleType8ViewModel.StatusLog.Clear();
            _ucDaliModuleType8ViewModel.WriteLog.Clear();
        }

        #endregion
    }
}
