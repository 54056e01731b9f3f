using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

using FENTATIA.Model.Utilities;
using FENTATIA.Model.Helpers.CarPark;
namespace FENTATIA.UI.Controls.ModuleDiscovery.Commands
{
    /// <summary>
    /// Command bound to one discovered row. It asks the LLP setup helper to reset the address at
    /// that row's lane, line and position.
    /// </summary>
    public class ResetCurrentModuleLlpCommand : ICommand
    {
        private readonly UcModuleDiscoveryViewModel _moduleDiscoveryViewModel;
        private readonly DiscoveredItemViewModel _discoveredItemViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        /// <summary>
        /// Occurs when changes occur that affect whether the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get
            {
                return _dispatcher;
            }
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            if (_moduleDiscoveryViewModel == null)
            {
                return false;
            }

            // Enabled whenever a view model exists. Nothing else is checked.
            return true;
        }

        public ResetCurrentModuleLlpCommand(UcModuleDiscoveryViewModel moduleDiscoveryViewModel, DiscoveredItemViewModel discoveredItemViewModel)
        {
            // Without a WPF Application, the current thread's dispatcher is used.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _moduleDiscoveryViewModel = moduleDiscoveryViewModel;
            _discoveredItemViewModel = discoveredItemViewModel;

            _moduleDiscoveryViewModel.PropertyChanged += _moduleDiscoveryViewModel_PropertyChanged;
        }

        /// <summary>
        /// When the running state of the task changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _moduleDiscoveryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Listens to IsWorking, Llp and IsAutoAddressing even though CanExecute reads none of
            // them. Raising the event only makes WPF call CanExecute again.
            if (e.PropertyName.Equals(PropNameHelper.GetPropertyName(() => (this._moduleDiscoveryViewModel.IsWorking)))
                || e.PropertyName.Equals(PropNameHelper.GetPropertyName(() => (this._moduleDiscoveryViewModel.Llp)))
                || e.PropertyName.Equals(PropNameHelper.GetPropertyName(() => (this._moduleDiscoveryViewModel.IsAutoAddressing))))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (this.CanExecuteChanged != null)
                    {
                        this.CanExecuteChanged(this, new EventArgs());
                    }
                });
            }
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        public void Execute(object parameter)
        {
            // Runs synchronously on the calling thread and passes the row's lane, line and
            // position as they stand.
            CarParkLlpSetupHelper.GetInstance().ResetLLpAddress(_discoveredItemViewModel.Lane, _discoveredItemViewModel.Line, _discoveredItemViewModel.Position);
        }
    }
}
