namespace FENTATIA.UI.Controls.DiscoveryManager.Commands
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Model.Management.Common.Device;
    using Model.Management.Discovery;
    using Model.Management.Discovery.Tokens.Response;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Extensions;
    using ComponentModel = System.ComponentModel;
    using ModelNames = FENTATIA.Model.WorkSpace.Device.ModelNames;

    /// <summary>
    /// Command to get the devices by network.
    /// </summary>
    public class DiscoverByNetworkCommand : ICommand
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

            // Unlike the other discovery commands, this one needs no selected network or family to
            // be enabled.
            return !_discoveryManagerViewModel.IsWorking;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoverByNetworkCommand"/> class.
        /// </summary>
        /// <param name="discoveryManagerViewModel">
        /// the discovery manage view model.
        /// </param>
        public DiscoverByNetworkCommand(DiscoveryManagerViewModel discoveryManagerViewModel)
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
        private void _discoveryManagerViewModel_PropertyChanged(object sender, ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsWorking affects CanExecute here, so only its change triggers a re-query.
            if (e.PropertyName.Equals("IsWorking"))
            {
                // Raised on the dispatcher thread, because IsWorking is reset from the discovery
                // thread.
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
            // IsWorking is set before the thread starts, so a second click cannot start a parallel
            // discovery once CanExecute has been re-queried.
            _discoveryManagerViewModel.IsWorking = true;
            _discoveryManagerViewModel.ResetDeviceViewModelList();

            // Discovery runs off the UI thread. IsWorking stays true until SetupData finishes.
            var thread = new Thread(SetupData);
            thread.Start();
        }

        /// <summary>
        /// Runs on the worker thread and reads the selected network and families when it starts.
        /// </summary>
        private void SetupData()
        {
            DiscoveryManager instance = DiscoveryManager.Instance;
            var selectedNetwork = _discoveryManagerViewModel.SelectedNetwork;
            System.Net.NetworkInformation.NetworkInterface networkInterface = selectedNetwork != null ? selectedNetwork.NetworkInterface : null;
            System.Net.IPAddress ip = selectedNetwork != null ? selectedNetwork.IpAddress : null;

            List<ModelNames> modelList = new List<ModelNames>();
            // With no selection, an empty model list is sent to the discovery token.
            if (_discoveryManagerViewModel.SelectedFamilies != null)
            {
                // Every selected item must be a ModelNames; Cast throws on any other type.
                modelList = _discoveryManagerViewModel.SelectedFamilies.Cast<ModelNames>().ToList();
            }
            var discoverType = _discoveryManagerViewModel.Type;
            // Unlike RefreshCommand, this leaves DiscoveryStatus untouched.
            var response = instance.ProcessToken(TokenFactory.StartDiscovery(networkInterface, ip, modelList, discoverType)) as StartDiscoveryResponse;

            // Devices are filled only when the response carries a list.
            if (response != null && response.ListInfoDevice != null)
            {
                _discoveryManagerViewModel.FillDevice(response.ListInfoDevice);
            }

        // Reached on every path that returns normally, re-enabling the commands.
        _discoveryManagerViewModel.IsWorking = false;
        }
    }
}
