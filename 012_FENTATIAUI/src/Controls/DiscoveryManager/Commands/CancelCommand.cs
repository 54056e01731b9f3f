/*
 * Closes the discovery dialog with a negative result: Execute sets DialogResult to false and then
 * IsDone to true on the shared view model. The command listens to the view model's
 * PropertyChanged, so each change of IsWorking re-raises CanExecuteChanged through the captured
 * dispatcher and bound controls re-query CanExecute.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DiscoveryManager.Commands
{
    public class CancelCommand : ICommand
    {
        private readonly DiscoveryManagerViewModel _discoveryManagerViewModel;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Enabled only while no discovery runs. The view model starts with IsWorking true, so the
        /// command stays disabled until the discovery thread clears it.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_discoveryManagerViewModel == null)
            {
                return false;
            }

            return !_discoveryManagerViewModel.IsWorking;
        }

        public CancelCommand(DiscoveryManagerViewModel discoveryManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _discoveryManagerViewModel = discoveryManagerViewModel;
            _discoveryManagerViewModel.PropertyChanged += _discoveryManagerViewModel_PropertyChanged;
        }

        private void _discoveryManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(DiscoveryManagerViewModel.IsWorking)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                });
            }
        }

        public void Execute(object parameter)
        {
            // DialogResult is written before IsDone, so anything reacting to the IsDone change
            // already sees the final result.
            _discoveryManagerViewModel.DialogResult = false;
            _discoveryManagerViewModel.IsDone = true;
        }
    }
}
