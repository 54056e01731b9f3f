/*
 * Marks rows of the ballast list in UcDaliModuleType8ViewModel as checked. It skips rows that are
 * already checked, rows with no ballast present, and rows numbered 64 or above. The constructor
 * subscribes to the view model's PropertyChanged. When IsWorking changes, the command raises
 * CanExecuteChanged through its dispatcher so that bound controls query CanExecute again.
 * DeregisterEvents removes the subscription.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Controls.DaliModuleType8Manager;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    /// <summary>
    /// Holds no state of its own beyond the view model it was built with and the dispatcher that
    /// was chosen when it was constructed.
    /// </summary>
    public class CheckAllRowCommand : ICommand
    {
        #region Fields

        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// Taken from the running Application when there is one, otherwise from the thread that
        /// constructs the command; CanExecuteChanged is raised through it.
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

        /// <summary>
        /// Tests only the stored view model reference, so the command stays enabled whatever the
        /// rows or the connection state are.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return !(_ucDaliModuleType8ViewModel == null);
        }

        /// <summary>Initializes a new instance of the CheckAllRowCommand class.</summary>
        public CheckAllRowCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = (Application.Current != null) ?
                Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            // While subscribed, the view model's event keeps a reference to this command, so
            // DeregisterEvents must be called to detach it.
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Only an "IsWorking" change passes the test; any other property name is ignored and no
        /// re-query is raised.
        /// </summary>
        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This is used to manage Label Controls IsEnabled updating status.
            if (e.PropertyName.Equals("IsWorking"))
            {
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
            // Example: an unchecked row 63 with a ballast present gets IsChecked true. Row 64, or
            // a row whose IsBallastPresent is false, is left as it is. Rows that are already
            // checked get no setter call.
            foreach (InstallationDiscoveredBallastViewModel ballast
                in _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.IsChecked == false && p.IsBallastPresent == true && p.RowNumber < 64))
            {
                ballast.IsChecked = true;
            }
        }

        #endregion
    }
}
