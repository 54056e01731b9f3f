/*
 * Holds the editable settings for the remote backup server (protocol, authentication, address,
 * port, directory, credentials and shared key) and copies them to and from the parent view model's
 * Settings object. SetMainViewModel must run first: it stores the parent through the base class,
 * and InitPanelData then reads Settings through it. SavePanelData writes the values back,
 * rejoining address and port into one string. Several setters are linked: picking a protocol
 * resets the port and the SFTP options, and DisasterEnableOp can turn the SFTP options off.
 * IsCmdRunning and IsCmdFinish together drive WaitingMessage, and a 60-second timer clears
 * IsCmdRunning.
 */
using System;
using System.Windows;
using System.Windows.Input;
using static FENTATIA.Localization.Keys.Controller.UserMessages.Infos;
using Infos = FENTATIA.Localization.Keys.Controller.UserMessages.Infos;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Controls.DisasterRecovery.Commands;

namespace FENTATIA.UI.Controls.DisasterRecovery.PanelServer
{
    public class UcPanelServerViewModel : UcPanelViewModelBase
    {
        private int _protocolTypeIndex
        {
            get { return _protocolTypeIndexValue; }
            set
            {
                if(_protocolTypeIndexValue == value) return;

                _protocolTypeIndexValue = value;
                OnPropertyChanged(nameof(ProtocolTypeIndex));
                OnPropertyChanged(nameof(_protocolTypeIndex));
            }
        }

        /// <summary>
        /// Index 1 is treated as SFTP and gets port 22; every other index gets FTP's port 21. A
        /// port typed earlier is therefore replaced each time the protocol changes.
        /// </summary>
        public int ProtocolTypeIndex
        {
            get { return _protocolTypeIndex; }
            set
            {
                if (_protocolTypeIndex != value)
                {
                    _protocolTypeIndex = value;
                    OnPropertyChanged(nameof(ProtocolTypeIndex));
                    // For example, changing from 0 to 1 enables the SFTP options and sets
                    // ServerPort to 22.
                    if (_protocolTypeIndex == 1)
                    {
                        EnableSftpOptions = true;
                        ServerPort = 22;
                    }
                    else
                    {
                        EnableSftpOptions = false;
                        ServerPort = 21;
                    }

                    OnPropertyChanged(nameof(EnableSftpOptions));
                    OnPropertyChanged(nameof(ServerPort));
                }
            }
        }

        public int AuthenticationModeIndex
        {
            get { return _authenticationModeIndex; }
            set
            {
                if(_authenticationModeIndex == value) return;

                _authenticationModeIndex = value;
                OnPropertyChanged(nameof(AuthenticationModeIndex));
            }
        }

        public string Username
        {
            get { return _username; }
            set
            {
                if(string.Equals(_username, value, StringComparison.Ordinal))return;

                _username = value;
                OnPropertyChanged(nameof(Username));
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                if(string.Equals(_password, value, StringComparison.Ordinal))return;

                _password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public string ServerGetSharedKey
        {
            get { return _getSharedKey; }
            set
            {
                if(string.Equals(_getSharedKey, value, StringComparison.Ordinal))return;

                _getSharedKey = value;
                OnPropertyChanged(nameof(ServerGetSharedKey));
            }
        }

        /// <summary>
        /// Reads through _mainViewModel on each access, so it needs SetMainViewModel to have run
        /// first.
        /// </summary>
        private Model.Management.DisasterRecovery.Tokens.UserInterfaceOption Settings
        {
            get { return _mainViewModel.Settings; }
        }

        /// <summary>
        /// Besides storing the address, it updates the no-address warning and the controller-IP
        /// error flag, and passes the warning state to the backup panel.
        /// </summary>
        public string ServerAddress
        {
            get { return _serverAddress; }
            set
            {
                if (_serverAddress != value)
                {
                    _serverAddress = value;
                    OnPropertyChanged(nameof(ServerAddress));
                    // The warning only appears when remote backup is enabled; an empty address
                    // with remote backup off shows none.
                    if (value.Length == 0 && _mainViewModel.PnlBackupViewModel.EnableRemoteBackup)
                    {
                        ShowWarningNoIP = true;
                    }
                    else
                    {
                        ShowWarningNoIP = false;
                    }

                    // Blocks choosing the controller's own IP as the backup server by showing the
                    // error indicator.
                    if (value == GetControllerIP())
                    {
                        ShowErrServerIP = Visibility.Visible;
                    }
                    else
                    {
                        // Hidden rather than Collapsed, so the indicator keeps its layout space
                        // when it is not shown.
                        ShowErrServerIP = Visibility.Hidden;
                    }
                }
                // Runs on every set, even when the address has not changed, so the backup panel
                // gets the current warning state each time.
                _mainViewModel.PnlBackupViewModel.GetWarningIP = ShowWarningNoIP;
            }
        }

        public int ServerPort
        {
            get { return _serverPort; }
            set
            {
                if (_serverPort != value)
                {
                    _serverPort = value;

                    OnPropertyChanged(nameof(ServerPort));
                }
            }
        }

        public string ServerDirectory
        {
            get { return _serverDirectory; }
            set
            {
                if(string.Equals(_serverDirectory, value, StringComparison.Ordinal))return;

                _serverDirectory = value;
                OnPropertyChanged(nameof(ServerDirectory));
            }
        }

        public bool ShowWarningNoIP
        {
            get => _showWarningNoIP;
            set
            {
                if (_showWarningNoIP == value) return;

                _showWarningNoIP = value;
                OnPropertyChanged(nameof(ShowWarningNoIP));
            }
        }

        /// <summary>
        /// Returns false when no parent view model has been set.
        /// </summary>
        public bool ControllerConnected
        {
            get { return _mainViewModel?.ControllerConnected ?? false; }
        }

        public bool EnableSftpOptions
        {
            get => _enableSftpOptions;
            set
            {
                if (_enableSftpOptions == value) return;

                _enableSftpOptions = value;
                OnPropertyChanged(nameof(EnableSftpOptions));
            }
        }

        private bool _disasterEnableOp
        {
            get { return _disasterEnableOpValue; }
            set
            {
                if (_disasterEnableOpValue == value) return;

                _disasterEnableOpValue = value;
                OnPropertyChanged(nameof(DisasterEnableOp));
                OnPropertyChanged(nameof(_disasterEnableOp));
            }
        }

        /// <summary>
        /// The SFTP check below runs even when the value has not changed. Turning the panel off
        /// always disables the SFTP options, and turning it on enables them again only when the
        /// protocol index is 1.
        /// </summary>
        public bool DisasterEnableOp
        {
            get { return _disasterEnableOp; }
            set
            {
                if (_disasterEnableOp != value)
                {
                    _disasterEnableOp = value;
                    OnPropertyChanged(nameof(DisasterEnableOp));
                }
                if (!_disasterEnableOp)
                    EnableSftpOptions = false;
                else if (ProtocolTypeIndex == 1)
                    EnableSftpOptions = true;
            }
        }

        public string ConnectionErrorDesc
        {
            get => _connectionErrorDesc;
            set
            {
                if(string.Equals(_connectionErrorDesc, value, StringComparison.Ordinal))return;

                _connectionErrorDesc = value;
                OnPropertyChanged(nameof(ConnectionErrorDesc));
            }
        }

        /// <summary>
        /// WaitingMessage is notified as well, because its text depends on this flag.
        /// </summary>
        public bool IsCmdFinish
        {
            get { return _isCmdFinish; }
            set
            {
                if (value != _isCmdFinish)
                {
                    _isCmdFinish = value;
                    OnPropertyChanged(nameof(WaitingMessage));
                    OnPropertyChanged(nameof(IsCmdFinish));
                }
            }
        }

        public bool IsCmdRunning
        {
            get { return _isCmdRunning; }
            set
            {
                if(_isCmdRunning == value)return;

                _isCmdRunning = value;
                OnPropertyChanged(nameof(WaitingMessage));
                OnPropertyChanged(nameof(IsCmdRunning));
            }
        }

        /// <summary>
        /// Text comes from both command flags: running and finished gives the end message, running
        /// but not finished gives the waiting message, and not running gives an empty string
        /// whatever IsCmdFinish holds.
        /// </summary>
        public string WaitingMessage
        {
            get
            {
                if (IsCmdRunning)
                {
                    if (IsCmdFinish)
                        return Infos.CommandEnd.Localize();
                    else
                        return Infos.CommandWaiting.Localize();
                }

                return string.Empty;
            }
        }

        public Visibility ShowErrServerIP
        {
            get => _showErrServerIP;
            set
            {
                if (_showErrServerIP != value)
                {
                    _showErrServerIP = value;
                    OnPropertyChanged("ShowErrServerIP");
                }
            }
        }

        /// <summary>
        /// Each command is built in the constructor with this view model passed in.
        /// </summary>
        public ICommand GetSharedKeyCommand { get; }

        public ICommand GenerateSharedKeyCommand { get; }

        public ICommand ServerTestCommand { get; }

        public ICommand GetServerFtpPassword { get; }

        public ICommand SaveServerFtpPassword { get; }

        private int _protocolTypeIndexValue;

        private int _authenticationModeIndex;
        private string _username;
        private string _password;
        private string _getSharedKey;
        private string _serverAddress;
        private int _serverPort;
        private string _serverDirectory;
        private bool _showWarningNoIP;
        private bool _enableSftpOptions;
        /// <summary>
        /// Starts as true, so the panel is enabled until DisasterEnableOp is set otherwise.
        /// </summary>
        private bool _disasterEnableOpValue = true;
        private string _connectionErrorDesc = "";
        private bool _isCmdFinish = false;
        private bool _isCmdRunning = false;
        private Visibility _showErrServerIP;
        /// <summary>
        /// Command timeout timer; the constructor assigns it a new instance with a 60-second
        /// interval and the TimeOutCmd handler.
        /// </summary>
        public System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();

        public UcPanelServerViewModel()
        {
            EnableSftpOptions = false;
            GenerateSharedKeyCommand = new GenerateSharedKeyCommand(this);
            GetSharedKeyCommand = new GetSharedKeyCommand(this);
            ServerTestCommand = new ServerTestCommand(this);
            GetServerFtpPassword = new GetServerFtpPassword(this);
            SaveServerFtpPassword = new SaveServerFtpPassword(this);

            // Create a timer that run after a period of time(1 mins).
            timer = new System.Windows.Threading.DispatcherTimer();
            // A TimeSpan of 0 hours, 0 minutes and 60 seconds equals one minute.
            timer.Interval = new TimeSpan(0, 0, 60);
            timer.Tick += TimeOutCmd;
        }

        /// <summary>
        /// Once the timer is running, its first tick clears IsCmdRunning, which also resets
        /// WaitingMessage to empty. It then stops the timer, so it fires once for each start.
        /// </summary>
        private void TimeOutCmd(Object state, EventArgs e)
        {
            if (IsCmdRunning)
                IsCmdRunning = false;
            timer.Stop();
        }

        /// <summary>
        /// The base call must come first, because InitPanelData reads Settings through the stored
        /// parent view model.
        /// </summary>
        public override void SetMainViewModel(UcDisasterRecoveryViewModel vm)
        {
            base.SetMainViewModel(vm);
            ServerPort = 21;
            InitPanelData();
        }

        /// <summary>
        /// When a stored protocol or authentication name does not parse, its index stays at 0. The
        /// protocol is set before the address is split, so any stored port replaces the default
        /// port that the ProtocolTypeIndex setter applies.
        /// </summary>
        public void InitPanelData()
        {
            // Reset to 0 first so that a failed parse leaves the FTP defaults in place.
            ProtocolTypeIndex = 0;
            if(Enum.TryParse<Common.ProtocolTypeEnum>(Settings.ServerProtocol, out Common.ProtocolTypeEnum protocol))
            {
                ProtocolTypeIndex = (int)protocol;
            }
            AuthenticationModeIndex = 0;
            if (Enum.TryParse<Common.AuthenticationModeEnum>(Settings.ServerAuthenticationMode, out Common.AuthenticationModeEnum mode))
            {
                AuthenticationModeIndex = (int)mode;
            }
            int lastIndexOf = Settings.ServerAddress.LastIndexOf(":");
            // Has port number
            if (lastIndexOf >= 0)
            {
                ServerAddress = Settings.ServerAddress.Substring(0, lastIndexOf);
                ServerPort = int.Parse(Settings.ServerAddress.Substring(lastIndexOf + 1));
            }
            else
            {
                ServerAddress = Settings.ServerAddress;
                // With no stored port, the port follows the protocol: index 0 gets 21 and any
                // other index gets 22.
                if (ProtocolTypeIndex == 0)
                {
                    ServerPort = 21;
                }
                else
                {
                    ServerPort = 22;
                }
            }

            ServerDirectory = Settings.ServerDirectory;
            Username = Settings.ServerUsername;
            // A stored password that is empty or whitespace-only leaves the field empty.
            Password = string.Empty;
            if (!string.IsNullOrWhiteSpace(Settings.ServerPassword))
            {
                Password = Settings.ServerPassword;
            }
            ServerGetSharedKey = Settings.ServerSharedKey;
            // Set after ServerAddress so the flags that its setter raised are cleared once loading
            // is done.
            ShowWarningNoIP = false;
            ShowErrServerIP = Visibility.Hidden;
        }

        public void SavePanelData()
        {
            if (ServerAddress != string.Empty)
            {
                Settings.ServerAddress = ServerAddress + ":" + ServerPort.ToString();
            }
            else
            {
                // An empty address is stored without a port, so on the next load the port falls
                // back to the protocol default.
                Settings.ServerAddress = ServerAddress;
            }
            Settings.ServerDirectory = ServerDirectory;
            Settings.ServerUsername = Username;
            Settings.ServerPassword = string.Empty;
            // A whitespace-only password is saved as an empty string.
            if (!string.IsNullOrWhiteSpace(this.Password))
            {
                Settings.ServerPassword = Password;
            }
            Settings.ServerSharedKey = ServerGetSharedKey;
            // Indexes are stored as enum member names, which InitPanelData later parses back with
            // Enum.TryParse; an index with no matching member gives a null name.
            Settings.ServerProtocol = Enum.GetName(typeof(Common.ProtocolTypeEnum), ProtocolTypeIndex);
            Settings.ServerAuthenticationMode = Enum.GetName(typeof(Common.AuthenticationModeEnum), AuthenticationModeIndex);
        }

        /// <summary>
        /// Asks the parent view model; the ServerAddress setter compares against this value.
        /// </summary>
        public String GetControllerIP()
        {
            return this._mainViewModel.GetControllerIP();
        }
    }
}
