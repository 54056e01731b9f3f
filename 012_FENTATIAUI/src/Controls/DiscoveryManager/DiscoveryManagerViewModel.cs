/*
 * View model behind the device discovery dialog. The constructor collects active local IPv4
 * networks, prepares empty device lists and creates the six commands, all bound to this instance.
 * Discovery starts only when Type is set: the setter localizes the labels for that type and runs
 * RuntimeSetupData on a new thread. That thread sends a start-discovery token for the selected
 * network and families, fills the device lists and status, then clears IsWorking, which the
 * commands watch to re-enable themselves. Connect, Import and Cancel end the dialog by setting
 * DialogResult and IsDone.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.Localization;
using FENTATIA.Model.Management.Common.Device;
using ModelNames = FENTATIA.Model.WorkSpace.Device.ModelNames;
using FENTATIA.Model.Management.Discovery;
using FENTATIA.Model.Management.Discovery.Tokens.Response;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.DiscoveryManager.Commands;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using LocalizationKeys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.DiscoveryManager
{
    public class DiscoveryManagerViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds every label text the dialog binds to; InitLocalization rewrites it each time Type
        /// is set.
        /// </summary>
        private Localization _locals;

        public Localization Locals
        {
            get => _locals;
            set
            {
                if (Equals(_locals, value)) return;
                _locals = value;
                OnPropertyChanged(nameof(Locals));
            }
        }

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        private List<ModelNames> _mode;
        private DiscoverType _type;

        #region attribut

        /// <summary>
        /// Assigning a new list appends one ControllerFamily per model to ObsFamily, using the enum
        /// member's name as text. ObsFamily is not cleared first, so assigning a second list adds
        /// its models after the first list's entries. The assigned list must not be null.
        /// </summary>
        public List<ModelNames> Mode
        {
            get { return _mode; }
            set
            {
                if (_mode != value)
                {
                    foreach (var item in value)
                    {
                        ObsFamily.Add(new ControllerFamily() { ModName = item, ModNameTxt = item.ToString() });
                    }
                    _mode = value;
                    OnPropertyChanged(nameof(Mode));
                }
            }
        }

        /// <summary>
        /// Setting Type always refreshes the button and filter notifications, re-localizes and
        /// starts a fresh discovery thread, even when the value is unchanged. Only the Type
        /// notification itself depends on an actual change. Localization runs before the thread
        /// starts, so the connection tooltip copied into each device is already in place.
        /// </summary>
        public DiscoverType Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    OnPropertyChanged(nameof(Type));
                }

                // These derived properties have no backing fields, so they are re-notified here to
                // make bindings read them again.
                OnPropertyChanged(nameof(ComboFilterVisibilities));
                OnPropertyChanged(nameof(IsBtnImportVisible));
                OnPropertyChanged(nameof(IsBtnConnectVisible));
                OnPropertyChanged(nameof(IsBtnImportEnabled));
                OnPropertyChanged(nameof(IsBtnConnectEnabled));
                InitLocalization(Locals, value);

                // RuntimeSetupData runs off the calling thread, so the setter returns at once
                // while IsWorking stays true until the discovery ends.
                Thread tr = new Thread(RuntimeSetupData);
                tr.Start();
            }
        }

        /// <summary>
        /// Import and connect exclude each other. With Type Import, the import button is enabled
        /// and visible and the connect button is collapsed; every other type gives the reverse.
        /// </summary>
        public bool IsBtnImportEnabled => Type == DiscoverType.Import;

        public bool IsBtnConnectEnabled => Type != DiscoverType.Import;

        public Visibility IsBtnImportVisible => Type == DiscoverType.Import ? Visibility.Visible : Visibility.Collapsed;

        public Visibility IsBtnConnectVisible => Type != DiscoverType.Import ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Always Visible regardless of Type, yet still re-notified whenever Type is set.
        /// </summary>
        public Visibility ComboFilterVisibilities => Visibility.Visible;

        /// <summary>
        /// Each command is assigned once in the constructor; a setter notifies only when a
        /// different instance is assigned.
        /// </summary>
        public RefreshCommand Refresh
        {
            get => _refresh;
            set
            {
                if (Equals(_refresh, value)) return;
                _refresh = value;
                OnPropertyChanged(nameof(Refresh));
            }
        }

        public DiscoverByNetworkCommand DiscoverByNetwork
        {
            get => _discoverByNetwork;
            set
            {
                if (Equals(_discoverByNetwork, value)) return;
                _discoverByNetwork = value;
                OnPropertyChanged(nameof(DiscoverByNetwork));
            }
        }

        public FilterByModelNameCommand FilterByModelName
        {
            get => _filterByModelName;
            set
            {
                if (Equals(_filterByModelName, value)) return;
                _filterByModelName = value;
                OnPropertyChanged(nameof(FilterByModelName));
            }
        }

        public CancelCommand Cancel
        {
            get => _cancel;
            set
            {
                if (Equals(_cancel, value)) return;
                _cancel = value;
                OnPropertyChanged(nameof(Cancel));
            }
        }

        public ImportCommand Import
        {
            get => _import;
            set
            {
                if (Equals(_import, value)) return;
                _import = value;
                OnPropertyChanged(nameof(Import));
            }
        }

        public ConnectCommand Connect
        {
            get => _connect;
            set
            {
                if (Equals(_connect, value)) return;
                _connect = value;
                OnPropertyChanged(nameof(Connect));
            }
        }

        /// <summary>
        /// Device list bound to the view. FillDevice adds each device here and to DeviceList
        /// together.
        /// </summary>
        public AsyncObservableCollection<DeviceViewModel> ObsDeviceList
        {
            get { return _obsdeviceList; }
            set
            {
                if (_obsdeviceList != value)
                {
                    _obsdeviceList = value;
                    OnPropertyChanged(nameof(ObsDeviceList));
                }
            }
        }

        /// <summary>
        /// Plain list kept in step with ObsDeviceList. It is created once in the constructor and
        /// afterwards only cleared and refilled.
        /// </summary>
        public List<DeviceViewModel> DeviceList { get; }

        public DeviceViewModel SelectedDevice
        {
            get
            {
                return _selectedDevice;
            }
            set
            {
                if (_selectedDevice != value)
                {
                    _selectedDevice = value;
                    OnPropertyChanged(nameof(SelectedDevice));
                }
            }
        }

        /// <summary>
        /// Set to true by a command to end the dialog. ImportCommand sets it to false when no
        /// device details come back.
        /// </summary>
        public bool IsDone
        {
            get
            {
                return _isDone;
            }
            set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged(nameof(IsDone));
                }
            }
        }

        /// <summary>
        /// Starts true in the constructor and is cleared by RuntimeSetupData on the discovery
        /// thread. Each change also notifies IsNotWorking, which is derived from the same field and
        /// has no setter of its own.
        /// </summary>
        public bool IsWorking
        {
            get
            {
                return _isWorking;
            }
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged(nameof(IsWorking));
                    OnPropertyChanged(nameof(IsNotWorking));
                }
            }
        }

        /// <summary>
        /// True after Connect or Import and false after Cancel. Those commands always write it
        /// before IsDone.
        /// </summary>
        public bool DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                if (_dialogResult != value)
                {
                    _dialogResult = value;
                    OnPropertyChanged(nameof(DialogResult));
                }
            }
        }

        public bool IsNotWorking => !_isWorking;

        /// <summary>
        /// Must hold boxed ModelNames values: RuntimeSetupData casts every element to ModelNames,
        /// and the cast throws for any other type.
        /// </summary>
        public List<object> SelectedFamilies
        {
            get
            {
                return _selectedFamilies;
            }
            set
            {
                if (_selectedFamilies != value)
                {
                    _selectedFamilies = value;
                    OnPropertyChanged(nameof(SelectedFamilies));
                }
            }
        }

        /// <summary>
        /// Family choices shown in the filter, filled through Mode.
        /// </summary>
        public ObservableCollection<ControllerFamily> ObsFamily
        {
            get
            {
                return _obsFamily;
            }
            set
            {
                if (_obsFamily != value)
                {
                    _obsFamily = value;
                    OnPropertyChanged(nameof(ObsFamily));
                }
            }
        }

        /// <summary>
        /// Network the discovery runs on. FillDicNetwork sets it to the first network found, or to
        /// null when none is found.
        /// </summary>
        public NetworkViewModel SelectedNetwork
        {
            get { return _selectedNetwork; }
            set
            {
                if (_selectedNetwork != value)
                {
                    _selectedNetwork = value;
                    OnPropertyChanged(nameof(SelectedNetwork));
                }
            }
        }

        /// <summary>
        /// Maps each found network to its Description text; filled by FillDicNetwork.
        /// </summary>
        public Dictionary<NetworkViewModel, string> DicNetwork
        {
            get
            {
                return _dicNetwork;
            }
            set
            {
                if (_dicNetwork != value)
                {
                    _dicNetwork = value;
                    OnPropertyChanged(nameof(DicNetwork));
                }
            }
        }

        /// <summary>
        /// Status text from the last discovery or import response. It stays unchanged when a
        /// response is missing.
        /// </summary>
        public string DiscoveryStatus
        {
            get
            {
                return _discoveryStatus;
            }
            set
            {
                if (_discoveryStatus != value)
                {
                    _discoveryStatus = value;
                    OnPropertyChanged(nameof(DiscoveryStatus));
                }
            }
        }

        #endregion

        #region Members

        private RefreshCommand _refresh;
        private DiscoverByNetworkCommand _discoverByNetwork;
        private FilterByModelNameCommand _filterByModelName;
        private CancelCommand _cancel;
        private ImportCommand _import;
        private ConnectCommand _connect;
        private AsyncObservableCollection<DeviceViewModel> _obsdeviceList;
        private DeviceViewModel _selectedDevice;
        private bool _isDone;
        private bool _isWorking;
        private bool _dialogResult;
        private List<object> _selectedFamilies;
        private ObservableCollection<ControllerFamily> _obsFamily;
        private NetworkViewModel _selectedNetwork;
        private Dictionary<NetworkViewModel, string> _dicNetwork;
        private string _discoveryStatus;

        #endregion

        #region Constructeur

        /// <summary>
        /// The order matters. Locals must exist before any Type assignment localizes it, and the
        /// network map is filled so SelectedNetwork is ready for discovery. The commands come last,
        /// so each subscribes to PropertyChanged after the initial values are set. IsWorking starts
        /// true, which keeps Connect, Import and Cancel disabled until a discovery finishes.
        /// </summary>
        public DiscoveryManagerViewModel()
        {
            IsDone = false;
            IsWorking = true;
            _selectedFamilies = new List<object>();
            _obsFamily = new ObservableCollection<ControllerFamily>();
            _mode = new List<ModelNames>();
            // When no WPF Application exists, the dispatcher of the constructing thread is
            // captured instead.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _obsdeviceList = new AsyncObservableCollection<DeviceViewModel>();
            DeviceList = new List<DeviceViewModel>();
            _dicNetwork = new Dictionary<NetworkViewModel, string>();
            Locals = new Localization();
            ResetDicNetwork();

            FillDicNetwork();
            ResetDeviceViewModelList();

            // In the designer only the Locals notification is raised; no discovery runs because
            // Type is not set here.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                DesignTimeSetupData();
            }

            Refresh = new RefreshCommand(this);
            DiscoverByNetwork = new DiscoverByNetworkCommand(this);
            FilterByModelName = new FilterByModelNameCommand(this);
            Cancel = new CancelCommand(this);
            Import = new ImportCommand(this);
            Connect = new ConnectCommand(this);
        }
        #endregion

        #region Methodes

        /// <summary>
        /// Empties the network map without changing SelectedNetwork.
        /// </summary>
        internal void ResetDicNetwork()
        {
            _dicNetwork.Clear();
        }

        /// <summary>
        /// Walks all local interfaces and keeps those that are up and whose type name contains
        /// "ethernet" or "wireless" in any case, for example Ethernet, GigabitEthernet or
        /// Wireless80211. Each unicast IPv4 address with a mask becomes one NetworkViewModel entry,
        /// so an interface with two IPv4 addresses gives two entries. The map is not cleared here;
        /// the constructor calls ResetDicNetwork first.
        /// </summary>
        internal void FillDicNetwork()
        {
            NetworkViewModel network = null;
            foreach (NetworkInterface @interface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (!@interface.NetworkInterfaceType.ToString().ToLower().Contains("ethernet")
                    &&
                    !@interface.NetworkInterfaceType.ToString().ToLower().Contains("wireless"))
                {
                    continue;
                }

                if (@interface.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }

                foreach (UnicastIPAddressInformation ip in @interface.GetIPProperties().UnicastAddresses)
                {
                    // IPv6 and mask-less addresses are skipped; only InterNetwork, which is IPv4,
                    // passes.
                    if (ip.IPv4Mask != null &&
                        ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        NetworkViewModel networkViewModel = new NetworkViewModel()
                        {
                            IpAddress = ip.Address, NetworkInterface = @interface
                        };

                        // A key already in the map is not added again and cannot become the
                        // selection.
                        if (!_dicNetwork.ContainsKey(networkViewModel))
                        {
                            _dicNetwork.Add(networkViewModel, networkViewModel.Description);
                            if (network == null)
                            {
                                network = networkViewModel;
                            }
                        }
                    }
                }
            }

            // Set through the property so the change is notified. The first entry added wins, and
            // null is assigned when nothing matched.
            SelectedNetwork = network;
        }

        /// <summary>
        /// Fills every label on the given Localization object, which must not be null. CmdConnect
        /// gets the Add label for DiscoverType.Add and the Connect label for every other type.
        /// CmdSave, CmdCancel and ColName take the LocalizationKeys values without a Localize call.
        /// </summary>
        private static void InitLocalization(Localization locals, DiscoverType discoverType)
        {

            locals.WindowTitle = UILabels.DiscoveryManager.Localize();
            locals.CmdSave = LocalizationKeys.Application.CommonEntries.Button.Ok;
            locals.CmdCancel = LocalizationKeys.Application.CommonEntries.Button.Cancel;
            locals.ColName = LocalizationKeys.Application.CommonEntries.Name;
            locals.ColFirmware = UILabels.FirmwareRevision.Localize();
            locals.LblNetwork = UILabels.Network.Localize();
            locals.LblFamily = UILabels.Family.Localize();
            locals.ColFamily = UILabels.Family.Localize();
            locals.Loading = UILabels.Loading.Localize();
            locals.LblOk = UILabels.Ok.Localize();
            locals.CmdRefresh = UILabels.Refresh.Localize();
            if (discoverType == DiscoverType.Add)
            {
                locals.CmdConnect = UILabels.Add.Localize();
            }
            else
            {
                locals.CmdConnect = UILabels.Connect.Localize();
            }
            locals.CmdImport = UILabels.Import.Localize();
            locals.TltIsConnectionNotAllowed = UILabels.OldFirmware.Localize();
        }

        /// <summary>
        /// Each device is reset before the lists are cleared, so both ObsDeviceList and DeviceList
        /// end empty and every removed device has been reset.
        /// </summary>
        internal void ResetDeviceViewModelList()
        {
            foreach (DeviceViewModel device in _obsdeviceList)
            {
                device.Reset();
            }
            _obsdeviceList.Clear();
            DeviceList.Clear();
        }

        // Performs the work; this is the method executed by the thread
        private void RuntimeSetupData()
        {
            // Reads SelectedNetwork and SelectedFamilies on the discovery thread. With no selected
            // network, both the interface and the address sent in the token are null.
            FENTATIA.Model.Management.Discovery.DiscoveryManager discoveryManager = FENTATIA.Model.Management.Discovery.DiscoveryManager.Instance;
            IPAddress ipaddress = SelectedNetwork == null ? null : SelectedNetwork.IpAddress;
            NetworkInterface @interface = SelectedNetwork == null ? null : SelectedNetwork.NetworkInterface;
            List<ModelNames> listModels = SelectedFamilies.Cast<ModelNames>().ToList();
            // A missing response, or one of another type, becomes null and leaves the device lists
            // and status unchanged.
            StartDiscoveryResponse response = discoveryManager.ProcessToken(TokenFactory.StartDiscovery(@interface, ipaddress, listModels, Type)) as StartDiscoveryResponse;
            if (response?.ListInfoDevice != null)
            {
                FillDevice(response.ListInfoDevice);
            }

            if (response != null)
            {
                DiscoveryStatus = response.DiscoveryStatus;
            }

            // Cleared whether or not a response came back, so the commands re-enable after every
            // discovery run. The change is raised on this background thread, and the commands pass
            // their CanExecuteChanged through their dispatcher.
            IsWorking = false;
        }

        /// <summary>
        /// Appends one DeviceViewModel per InfoDevice to both device lists without clearing them;
        /// clearing is done by ResetDeviceViewModelList. Dashes in the MAC text become colons, so
        /// 00-1A-2B-3C-4D-5E becomes 00:1A:2B:3C:4D:5E, and a null MAC stays null. Each item needs
        /// an IP address because ToString is called on it. Each device copies the tooltip text that
        /// is current in Locals when the device is created.
        /// </summary>
        internal void FillDevice(IEnumerable<InfoDevice> listInfoDevice)
        {
            foreach (InfoDevice item in listInfoDevice)
            {
                DeviceViewModel deviceViewModel = new DeviceViewModel()
                {
                    Name = item.Name,
                    ModelName = item.ModelName.ToString(),
                    MacAddress = item.MacAddress?.Replace("-", ":") ?? item.MacAddress,
                    IsDhcp = item.IsDhcp,
                    IpAddress = item.IpAddress.ToString(),
                    Firmware = item.Firmware,
                    IsLegacy = item.IsLegacy,
                    IsValid = item.IsValid,
                    IsConnectionAllowed = item.IsConnectionAllowed,
                    TltIsConnectionNotAllowed = Locals.TltIsConnectionNotAllowed,
                    FileName = item.FileName,
                    FilePath = item.FilePath
                };

                // Both lists receive the same instance, so a change to a device shows in each
                // list.
                _obsdeviceList.Add(deviceViewModel);
                DeviceList.Add(deviceViewModel);
            }
        }

        /// <summary>
        /// Design-time only: re-notifies Locals so that designer bindings read the label object
        /// again.
        /// </summary>
        private void DesignTimeSetupData()
        {
            OnPropertyChanged(nameof(Locals));
        }

        #endregion

        #region Internal classes

        /// <summary>
        /// Bindable set of the dialog's label and tooltip texts; each setter raises PropertyChanged
        /// only when the text actually changes. InitLocalization does not set ColIpAddress,
        /// ColIsDhcp or ColMacAddress, so they stay null unless assigned.
        /// </summary>
        public class Localization : BaseViewModel
        {
            private string _cmdSave;
            private string _cmdCancel;
            private string _cmdRefresh;
            private string _windowTitle;
            private string _colIpAddress;
            private string _colIsDhcp;
            private string _colName;
            private string _colMacAddress;
            private string _colFirmware;
            private string _colFamily;
            private string _loading;
            private string _lblOk;
            private string _lblNetwork;
            private string _cmdConnect;
            private string _lblFamily;
            private string _cmdImport;
            private string _tltIsConnectionNotAllowed;

            public string CmdSave
            {
                get
                {
                    return _cmdSave;
                }
                set
                {
                    if (_cmdSave != value)
                    {
                        _cmdSave = value;
                        OnPropertyChanged(nameof(CmdSave));
                    }
                }
            }

            public string CmdCancel
            {
                get
                {
                    return _cmdCancel;
                }
                set
                {
                    if (_cmdCancel != value)
                    {
                        _cmdCancel = value;
                        OnPropertyChanged(nameof(CmdCancel));
                    }
                }
            }

            public string CmdRefresh
            {
                get
                {
                    return _cmdRefresh;
                }
                set
                {
                    if (_cmdRefresh != value)
                    {
                        _cmdRefresh = value;
                        OnPropertyChanged(nameof(CmdRefresh));
                    }
                }
            }

            public string WindowTitle
            {
                get
                {
                    return _windowTitle;
                }
                set
                {
                    if (_windowTitle != value)
                    {
                        _windowTitle = value;
                        OnPropertyChanged(nameof(WindowTitle));
                    }
                }
            }

            public string ColIpAddress
            {
                get
                {
                    return _colIpAddress;
                }
                set
                {
                    if (_colIpAddress != value)
                    {
                        _colIpAddress = value;
                        OnPropertyChanged(nameof(ColIpAddress));
                    }
                }
            }

            public string ColIsDhcp
            {
                get
                {
                    return _colIsDhcp;
                }
                set
                {
                    if (_colIsDhcp != value)
                    {
                        _colIsDhcp = value;
                        OnPropertyChanged(nameof(ColIsDhcp));
                    }
                }
            }

            public string ColName
            {
                get
                {
                    return _colName;
                }
                set
                {
                    if (_colName != value)
                    {
                        _colName = value;
                        OnPropertyChanged(nameof(ColName));
                    }
                }
            }

            public string ColMacAddress
            {
                get
                {
                    return _colMacAddress;
                }
                set
                {
                    if (_colMacAddress != value)
                    {
                        _colMacAddress = value;
                        OnPropertyChanged(nameof(ColMacAddress));
                    }
                }
            }

            public string ColFirmware
            {
                get
                {
                    return _colFirmware;
                }
                set
                {
                    if (_colFirmware != value)
                    {
                        _colFirmware = value;
                        OnPropertyChanged(nameof(ColFirmware));
                    }
                }
            }

            public string ColFamily
            {
                get
                {
                    return _colFamily;
                }
                set
                {
                    if (_colFamily != value)
                    {
                        _colFamily = value;
                        OnPropertyChanged(nameof(ColFamily));
                    }
                }
            }

            public string Loading
            {
                get
                {
                    return _loading;
                }
                set
                {
                    if (_loading != value)
                    {
                        _loading = value;
                        OnPropertyChanged(nameof(Loading));
                    }
                }
            }

            public string LblOk
            {
                get
                {
                    return _lblOk;
                }
                set
                {
                    if (_lblOk != value)
                    {
                        _lblOk = value;
                        OnPropertyChanged(nameof(LblOk));
                    }
                }
            }

            public string LblNetwork
            {
                get
                {
                    return _lblNetwork;
                }
                set
                {
                    if (_lblNetwork != value)
                    {
                        _lblNetwork = value;
                        OnPropertyChanged(nameof(LblNetwork));
                    }
                }
            }

            /// <summary>
            /// Text for the connect button. It holds the Add label instead when Type is
            /// DiscoverType.Add.
            /// </summary>
            public string CmdConnect
            {
                get { return _cmdConnect; }
                set
                {
                    if (_cmdConnect != value)
                    {
                        _cmdConnect = value;
                        OnPropertyChanged(nameof(CmdConnect));
                    }
                }
            }

            public string LblFamily
            {
                get { return _lblFamily; }
                set
                {
                    if (_lblFamily != value)
                    {
                        _lblFamily = value;
                        OnPropertyChanged(nameof(LblFamily));
                    }
                }
            }

            public string CmdImport
            {
                get
                {
                    return _cmdImport;
                }
                set
                {
                    if (_cmdImport != value)
                    {
                        _cmdImport = value;
                        OnPropertyChanged(nameof(CmdImport));
                    }
                }
            }

            /// <summary>
            /// Tooltip for devices whose connection is not allowed. FillDevice copies it into each
            /// device when the device is created, so later changes do not reach devices that
            /// already exist.
            /// </summary>
            public string TltIsConnectionNotAllowed
            {
                get
                {
                    return _tltIsConnectionNotAllowed;
                }
                set
                {
                    if (_tltIsConnectionNotAllowed != value)
                    {
                        _tltIsConnectionNotAllowed = value;
                        OnPropertyChanged(nameof(TltIsConnectionNotAllowed));
                    }
                }
            }

        }
        #endregion
    }
}
