using FENTATIA.UI.Controls.ModuleDiscoveryAndMatch;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.Tasks;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.ModuleDiscoveryAndMatch.Commands
{
    /// <summary>
    /// Disabled while discovery is working. Executing sets IsDone on the view model and closes
    /// nothing itself.
    /// </summary>
    public class CloseWindowCommand : ICommand
    {
        private readonly UcModulediscoveryAndMatchViewModel _modulediscoveryAndMatchViewModel;

        readonly System.Windows.Threading.Dispatcher _dispatcher;

        public CloseWindowCommand(UcModulediscoveryAndMatchViewModel modulediscoveryAndMatchViewModel)
        {
            // Falls back to the current thread's dispatcher when no WPF Application exists.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _modulediscoveryAndMatchViewModel = modulediscoveryAndMatchViewModel;

            // This subscription keeps the command tied to the view model for the view model's
            // lifetime.
            _modulediscoveryAndMatchViewModel.PropertyChanged += _modulediscoveryAndMatchViewModel_PropertyChanged;
        }

        #region Implementation of ICommand

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        public bool CanExecute(object parameter)
        {
            if (_modulediscoveryAndMatchViewModel == null)
            {
                return false;
            }

            // This blocks closing for as long as discovery reports work in progress.
            if (_modulediscoveryAndMatchViewModel.IsWorking)
            {
                return false;
            }

            return true;
        }

        public event EventHandler CanExecuteChanged;
        protected System.Windows.Threading.Dispatcher Dispatcher { get { return _dispatcher; } }
        #endregion

        private void _modulediscoveryAndMatchViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The view model raises this from its discovery handler. It is re-raised on the
            // dispatcher so that bound buttons query CanExecute on the UI thread.
            if (e.PropertyName.Equals("IsWorking"))
            {
                _dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        public void Execute(object parameter)
        {
            // Repeated execution sends nothing more, because IsDone acts only on a change.
            _modulediscoveryAndMatchViewModel.IsDone = true;
        }


    }
}
