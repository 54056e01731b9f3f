using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Tasks.ModulesDiscovery;

using FENTATIA.Model.Utilities;
namespace FENTATIA.UI.Controls.ModuleDiscovery.Commands
{
    /// <summary>
    /// Clears the discovered list and starts the module discovery task with the full-scan
    /// parameters.
    /// </summary>
    public class ScanNetworksCommand : ICommand
    {

        private readonly UcModuleDiscoveryViewModel _moduleDiscoveryViewModel;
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

            // Needs an idle view model, a connected controller and a controller that is not busy.
            // IsControllerBusy is not watched, so its change alone does not re-query.
            bool canExec = (_moduleDiscoveryViewModel.IsNotWorking && _moduleDiscoveryViewModel.ControllerIsConnected && !CurrInstallation.IsControllerBusy);
            return canExec;
        }

        public ScanNetworksCommand(UcModuleDiscoveryViewModel moduleDiscoveryViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _moduleDiscoveryViewModel = moduleDiscoveryViewModel;

            _moduleDiscoveryViewModel.PropertyChanged += _moduleDiscoveryViewModel_PropertyChanged;
        }

        /// <summary>
        /// When the running state of the task changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _moduleDiscoveryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-queried only when IsWorking or ControllerIsConnected changes, and the event is
            // raised through the dispatcher.
            if (e.PropertyName.Equals(PropNameHelper.GetPropertyName(() => (this._moduleDiscoveryViewModel.IsWorking)))
                || e.PropertyName.Equals(PropNameHelper.GetPropertyName(() => (this._moduleDiscoveryViewModel.ControllerIsConnected))))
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
            // IsWorking is set before clearing and starting so dependent commands disable at once.
            // Nothing here sets it back to false.
            _moduleDiscoveryViewModel.IsWorking = true;
            // Earlier results are cleared before the new scan fills the list.
            _moduleDiscoveryViewModel.InitItems();
            BaseTaskParameters startParameters = TaskParameterFactory.GetStartParametersFullDiscovery();

            // Same task as the quick scan; only the start parameters differ.
            TasksHolder.Instance.ModulesDiscovery.Start(startParameters);
        }

        private Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }
    }
}
