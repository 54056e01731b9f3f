namespace FENTATIA.UI.Controls.DiscoveryManager.Commands
{
    using Model.Management.Discovery;
    using Model.Management.Discovery.Tokens.Response;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Extensions;

    /// <summary>
    /// Command to refresh the discovery list of devices.
    /// </summary>
    public class RefreshCommand : ICommand
    {
        /// <summary>
        /// the discovery ViewModel.
        /// </summary>
        private readonly DiscoveryManagerViewModel _discoveryManagerViewModel;

        /// <summary>
        /// The dispatcher.
        /// </summary>
        private readonly Dispatcher _dispatcher;

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event System.EventHandler CanExecuteChanged;

        /// <summary>
        /// Gets the dispatcher associated to the UI Thread.
        /// </summary>
        protected Dispatcher Dispatcher
        {
            // The dispatcher is captured once, in the constructor, and is used to raise
            // CanExecuteChanged.
            get
            {
                return _dispatcher;
            }
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns><code>True</code>if this command can be executed; otherwise, <code>false</code>.</returns>
        public bool CanExecute(object parameter)
        {
            if (_discoveryManagerViewModel == null)
            {
                return false;
            }

            // Needs at least one known network in DicNetwork, and no work in progress.
            return !_discoveryManagerViewModel.IsWorking && _discoveryManagerViewModel.DicNetwork.Any();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RefreshCommand"/> class.
        /// </summary>
        /// <param name="discoveryManagerViewModel">
        /// the discovery manage view model.
        /// </param>
        public RefreshCommand(DiscoveryManagerViewModel discoveryManagerViewModel)
        {
            // Uses the application dispatcher when a WPF application exists, otherwise the
            // dispatcher of the constructing thread.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            _discoveryManagerViewModel = discoveryManagerViewModel;
            _discoveryManagerViewModel.PropertyChanged += _discoveryManagerViewModel_PropertyChanged;
        }

        /// <summary>
        /// Discovery ViewModel PropertyChanged event handler.
        /// </summary>
        /// <param name="sender">param the sender.</param>
        /// <param name="e">param event.</param>
        private void _discoveryManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched exactly, and only these two affect CanExecute.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("DicNetwork"))
            {
                // CanExecuteChanged is marshalled to the dispatcher thread, because IsWorking is
                // set back to false from the discovery thread.
                this.Dispatcher.InvokeIfRequired(
                    () =>
                                                 {
                                                     if (CanExecuteChanged != null)
                                                     {
                                                         CanExecuteChanged(this, new System.EventArgs());
                                                     }
                                                 });
            }
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Execute(object parameter)
        {
            // The status and the device list are cleared on the calling thread before discovery
            // starts, so stale results never show while it runs.
            _discoveryManagerViewModel.IsWorking = true;
            _discoveryManagerViewModel.DiscoveryStatus = string.Empty;
            _discoveryManagerViewModel.ResetDeviceViewModelList();

            // Discovery runs on its own thread so the UI stays responsive. IsWorking stays true
            // until SetupData finishes.
            var thread = new Thread(SetupData);
            thread.Start();
        }

        /// <summary>
        /// Runs on the worker thread and reads the selected network, mode and type as they are at
        /// that moment.
        /// </summary>
        private void SetupData()
        {
            DiscoveryManager instance = DiscoveryManager.Instance;
            System.Net.NetworkInformation.NetworkInterface networkInterface = _discoveryManagerViewModel.SelectedNetwork.NetworkInterface;
            System.Net.IPAddress ip = _discoveryManagerViewModel.SelectedNetwork.IpAddress;

            // This overload passes the view model's Mode. DiscoverByNetworkCommand passes the
            // selected model list instead.
            var response = instance.ProcessToken(TokenFactory.StartDiscovery(networkInterface, ip, _discoveryManagerViewModel.Mode, _discoveryManagerViewModel.Type)) as StartDiscoveryResponse;
            // The status is shown whenever a response arrives, even one without devices.
            if (response != null)
            {
                _discoveryManagerViewModel.DiscoveryStatus = response.DiscoveryStatus;
            }

            // Devices are filled only when the response carries a list; otherwise the list cleared
            // in Execute stays empty.
            if (response != null && response.ListInfoDevice != null)
            {
                _discoveryManagerViewModel.FillDevice(response.ListInfoDevice);
            }

            // Reached on every path that returns normally, re-enabling the commands.
            _discoveryManagerViewModel.IsWorking = false;
        }
    }

}
