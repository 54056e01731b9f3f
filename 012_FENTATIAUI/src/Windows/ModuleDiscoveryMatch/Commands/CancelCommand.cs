/*
 * Provides the command behind the match dialog's cancel button. It can run whenever it has a view
 * model, and it raises CanExecuteChanged on the UI dispatcher whenever the view model reports an
 * IsWorking change. Running it drops the list of found modules and sets IsDone, without changing
 * the module being matched.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Windows.ModuleDiscoveryMatch.Commands
{
    public class CancelCommand : ICommand
    {
        #region Fields
        private readonly ModuleDiscoveryMatchViewModel _moduleDiscoveryMatchViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        /// <summary>
        /// Does not depend on IsWorking or the selection, so the button stays enabled as long as a
        /// view model was given.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_moduleDiscoveryMatchViewModel == null) return false;
            return true;
        }


        public CancelCommand(ModuleDiscoveryMatchViewModel moduleDiscoveryMatchViewModel)
        {
            // Falls back to the current thread's dispatcher when no WPF Application exists, for
            // example when the command is created outside a running application.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _moduleDiscoveryMatchViewModel = moduleDiscoveryMatchViewModel;
            // The handler stays attached for as long as the view model holds a reference to this
            // command.
            _moduleDiscoveryMatchViewModel.PropertyChanged += new PropertyChangedEventHandler(CarParkDiagnosticManagerViewModel_PropertyChanged);
        }
        void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Bound controls re-query CanExecute only when this event fires, and InvokeIfRequired
            // raises it on the dispatcher thread that WPF command sources expect.
            if (e.PropertyName.Equals("IsWorking"))
                this.Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged(this, new EventArgs());
                }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Clears ModulesSource before setting IsDone, so anything reacting to IsDone sees an empty
        /// list; unlike ConfirmCommand, ModuleToFind is left unchanged.
        /// </summary>
        public void Execute(object parameter)
        {
            //reset the found modules
            _moduleDiscoveryMatchViewModel.ModulesSource = null;
            //close the windows
            _moduleDiscoveryMatchViewModel.IsDone = true;
        }
        #endregion
    }
}
