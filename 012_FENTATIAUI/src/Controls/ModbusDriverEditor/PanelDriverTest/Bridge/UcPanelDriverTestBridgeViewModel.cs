/*
 * Holds the state of the bridge connection panel: bridge type, COM port and serial-line settings,
 * TCP target, password and connection status, with each settable property raising PropertyChanged
 * only when its value changes. The constructor fills the fixed choice lists and creates the
 * connect and disconnect commands, which watch BridgeIpAddress and BridgePassword to decide
 * whether they are enabled. InitPanelData is called later to load the serial-line lists from a
 * selected driver. BridgeConnection and BridgeDisconnection hand the real work to the parent
 * driver-test view model, reached through _mainViewModel. They mirror the outcome in IsConnecting,
 * IsConnected and ConnectionIcon, and IsConnected also feeds the parent's BridgeIsConnected flag.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using DevExpress.Xpf.Core;

using static FENTATIA.Localization.Keys.Controller;
using static FENTATIA.Localization.Keys.Windows.Modbus;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.Commands;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest.Bridge
{
    // ReSharper disable once UnusedMember.Global
    public class UcPanelDriverTestBridgeViewModel : UcPanelViewModelBase
    {
        private int _sshServerPort = 41214;
        private AsyncObservableCollection<PanelInputItem> _bridgeTypeSource;
        private PanelInputItem _bridgeTypeSelectedItem;
        private Visibility _tcpRtuSettingsVisibility;
        private Visibility _tcpTcpSettingsVisibility;
        private string _bridgeIpAddress;
        private AsyncObservableCollection<PanelInputItem> _bridgeComPortSource;
        private PanelInputItem _bridgeComPortSelectedItem;
        private AsyncObservableCollection<PanelInputItem> _baudRateSource;
        private PanelInputItem _baudRateSelectedItem;
        private AsyncObservableCollection<PanelInputItem> _dataBitsSource;
        private PanelInputItem _dataBitsSelectedItem;
        private AsyncObservableCollection<PanelInputItem> _paritySource;
        private PanelInputItem _paritySelectedItem;
        private AsyncObservableCollection<PanelInputItem> _stopBitsSource;
        private PanelInputItem _stopBitsSelectedItem;
        private string _ipAddress;
        /// <summary>
        /// Starts at 502, the port registered for Modbus TCP.
        /// </summary>
        private int _ipPort = 502;
        private string _bridgePassword;
        private AsyncObservableCollection<PanelInputItem> _protocolTcpSource;
        private PanelInputItem _protocolTcpSelectedItem;
        /// <summary>
        /// _isConnected and _isConnecting together decide ConnectingString and which of the connect
        /// or disconnect actions is visible.
        /// </summary>
        private bool _isConnected;
        private bool _isConnecting;
        private Brush _connectionIcon;

        public UcPanelDriverTestBridgeViewModel()
        {
            // The bridge types use the fixed keys "RTU" and "TCP". BridgeTypeSelectedItem's setter
            // tests for "RTU", so any other key selects the TCP/TCP settings.
            BridgeTypeSource = new AsyncObservableCollection<PanelInputItem>
                               {
                                   new PanelInputItem
                                   {
                                       Id = 1,
                                       Key = "RTU",
                                       Label = "TCP / RTU"
                                   },
                                   new PanelInputItem
                                   {
                                       Id = 2,
                                       Key = "TCP",
                                       Label = "TCP / TCP"
                                   }
                               };
            // Selecting the first item runs the setter's visibility logic. Both Visibility fields
            // start at their default value Visible, and choosing "RTU" collapses the TCP/TCP
            // settings, leaving only the TCP/RTU settings shown.
            BridgeTypeSelectedItem = BridgeTypeSource[0];
            BridgeComPortSource = new AsyncObservableCollection<PanelInputItem>
                                  {
                                      new PanelInputItem
                                      {
                                          Id = 1,
                                          Key = "COM1",
                                          Label = "COM 1"
                                      },
                                      new PanelInputItem
                                      {
                                          Id = 2,
                                          Key = "COM2",
                                          Label = "COM 2"
                                      }
                                  };
            // Single throws unless exactly one item has the key "COM2", so that key must stay
            // unique in the list above.
            BridgeComPortSelectedItem = BridgeComPortSource.Single(p => p.Key == "COM2");

            // Each protocol item carries the numeric value and the name of its
            // ModbusTcpProtocolTypeEnum member; only the labels are localized.
            ProtocolTcpSource = new AsyncObservableCollection<PanelInputItem>
                                {
                                    new PanelInputItem
                                    {
                                        Id = (int) ModbusTcpProtocolTypeEnum.ModbusTcp,
                                        Key = ModbusTcpProtocolTypeEnum.ModbusTcp.ToString(),
                                        Label = DriverEditorWindow.DriverTestProtocolModbusTcp.Localize()
                                    },
                                    new PanelInputItem
                                    {
                                        Id = (int) ModbusTcpProtocolTypeEnum.ModbusOverTcp,
                                        Key = ModbusTcpProtocolTypeEnum.ModbusOverTcp.ToString(),
                                        Label = DriverEditorWindow.DriverTestProtocolModbusOverTcp
                                            .Localize()
                                    }
                                };
            ProtocolTcpSelectedItem = ProtocolTcpSource[0];

            // BrushConverter turns the color name into a brush. Gray is the idle state;
            // BridgeConnection switches it to red or green, and BridgeDisconnection sets it back
            // to gray.
            ConnectionIcon = (Brush) new BrushConverter().ConvertFrom("Gray");

            // The commands are created last and only then subscribe to this instance's
            // PropertyChanged, so the property sets made earlier in the constructor do not reach
            // them.
            DriverTestConnectCommand = new BridgeConnectCommand(this);
            DriverTestDisconnectCommand = new BridgeDisconnectCommand(this);
        }

        public ICommand DriverTestConnectCommand { get; }

        public ICommand DriverTestDisconnectCommand { get; }

        /// <summary>
        /// Loads the serial-line choice lists from the selected driver's BaudRate, DataBits, Parity
        /// and StopBit values, each through _mainViewModel.GetPortParametersList. It preselects, in
        /// each list, the item the parent view model's GetDefaultItem returns. _mainViewModel must
        /// be set and selectedDriver must be non-null, or this throws NullReferenceException.
        /// </summary>
        public void InitPanelData(DriverItem selectedDriver)
        {
            BaudRateSource = new AsyncObservableCollection<PanelInputItem>(
                _mainViewModel.GetPortParametersList(selectedDriver.BaudRate));
            BaudRateSelectedItem = _parentViewModel.GetDefaultItem(BaudRateSource);
            DataBitsSource = new AsyncObservableCollection<PanelInputItem>(
                _mainViewModel.GetPortParametersList(selectedDriver.DataBits));
            DataBitsSelectedItem = _parentViewModel.GetDefaultItem(DataBitsSource);
            ParitySource = new AsyncObservableCollection<PanelInputItem>(
                _mainViewModel.GetPortParametersList(selectedDriver.Parity));
            // Parity labels are replaced with GetParityLocalization's result before the default is
            // chosen. ToList copies only the list, so the PanelInputItem objects inside
            // ParitySource are the ones whose labels change.
            ParitySource.ToList().ForEach(item => { item.Label = _parentViewModel.GetParityLocalization(item.Label); });
            ParitySelectedItem = _parentViewModel.GetDefaultItem(ParitySource);
            StopBitsSource = new AsyncObservableCollection<PanelInputItem>(
                _mainViewModel.GetPortParametersList(selectedDriver.StopBit));
            StopBitsSelectedItem = _parentViewModel.GetDefaultItem(StopBitsSource);
        }

        /// <summary>
        /// Resolved on every access, so it follows whatever PnlDriverTestViewModel _mainViewModel
        /// holds at that moment.
        /// </summary>
        private UcPanelDriverTestViewModel _parentViewModel => _mainViewModel.PnlDriverTestViewModel;

        public AsyncObservableCollection<PanelInputItem> BridgeTypeSource
        {
            get => _bridgeTypeSource;
            set
            {
                if (Equals(_bridgeTypeSource, value)) return;
                _bridgeTypeSource = value;
                OnPropertyChanged("BridgeTypeSource");
            }
        }

        public PanelInputItem BridgeTypeSelectedItem
        {
            get => _bridgeTypeSelectedItem;
            set
            {
                // If a null value arrives while the current item is something else, the Key access
                // below throws NullReferenceException.
                if (value == _bridgeTypeSelectedItem) return;
                _bridgeTypeSelectedItem = value;
                // Any key other than "RTU" shows the TCP/TCP settings, so exactly one of the two
                // settings groups is visible after each change.
                if (_bridgeTypeSelectedItem.Key == "RTU")
                {
                    TcpRtuSettingsVisibility = Visibility.Visible;
                    TcpTcpSettingsVisibility = Visibility.Collapsed;
                }
                else
                {
                    TcpRtuSettingsVisibility = Visibility.Collapsed;
                    TcpTcpSettingsVisibility = Visibility.Visible;
                }

                OnPropertyChanged("BridgeTypeSelectedItem");
            }
        }

        public Visibility TcpRtuSettingsVisibility
        {
            get => _tcpRtuSettingsVisibility;
            set
            {
                if (_tcpRtuSettingsVisibility == value) return;
                _tcpRtuSettingsVisibility = value;
                OnPropertyChanged("TcpRtuSettingsVisibility");
            }
        }

        public Visibility TcpTcpSettingsVisibility
        {
            get => _tcpTcpSettingsVisibility;
            set
            {
                if (_tcpTcpSettingsVisibility == value) return;
                _tcpTcpSettingsVisibility = value;
                OnPropertyChanged("TcpTcpSettingsVisibility");
            }
        }

        public string BridgeIpAddress
        {
            get => _bridgeIpAddress;
            set
            {
                // Ordinal comparison, so a value that differs only by a trailing space counts as a
                // change. The raised name makes both bridge commands re-check CanExecute.
                if (string.Equals(_bridgeIpAddress, value, StringComparison.Ordinal)) return;
                _bridgeIpAddress = value;
                OnPropertyChanged("BridgeIpAddress");
            }
        }

        public int SshServerPort
        {
            get => _sshServerPort;
            set
            {
                if (_sshServerPort == value) return;
                _sshServerPort = value;
                OnPropertyChanged("SshServerPort");
            }
        }

        public AsyncObservableCollection<PanelInputItem> BridgeComPortSource
        {
            get => _bridgeComPortSource;
            set
            {
                if (Equals(_bridgeComPortSource, value)) return;
                _bridgeComPortSource = value;
                OnPropertyChanged("BridgeComPortSource");
            }
        }

        public PanelInputItem BridgeComPortSelectedItem
        {
            get => _bridgeComPortSelectedItem;
            set
            {
                if (Equals(_bridgeComPortSelectedItem, value)) return;
                _bridgeComPortSelectedItem = value;
                OnPropertyChanged("BridgeComPortSelectedItem");
            }
        }

        public AsyncObservableCollection<PanelInputItem> BaudRateSource
        {
            get => _baudRateSource;
            set
            {
                if (Equals(_baudRateSource, value)) return;
                _baudRateSource = value;
                OnPropertyChanged("BaudRateSource");
            }
        }

        public PanelInputItem BaudRateSelectedItem
        {
            get => _baudRateSelectedItem;
            set
            {
                if (Equals(_baudRateSelectedItem, value)) return;
                _baudRateSelectedItem = value;
                OnPropertyChanged("BaudRateSelectedItem");
            }
        }

        public AsyncObservableCollection<PanelInputItem> DataBitsSource
        {
            get => _dataBitsSource;
            set
            {
                if (Equals(_dataBitsSource, value)) return;
                _dataBitsSource = value;
                OnPropertyChanged("DataBitsSource");
            }
        }

        public PanelInputItem DataBitsSelectedItem
        {
            get => _dataBitsSelectedItem;
            set
            {
                if (Equals(_dataBitsSelectedItem, value)) return;
                _dataBitsSelectedItem = value;
                OnPropertyChanged("DataBitsSelectedItem");
            }
        }

        public AsyncObservableCollection<PanelInputItem> ParitySource
        {
            get => _paritySource;
            set
            {
                if (Equals(_paritySource, value)) return;
                _paritySource = value;
                OnPropertyChanged("ParitySource");
            }
        }

        public PanelInputItem ParitySelectedItem
        {
            get => _paritySelectedItem;
            set
            {
                if (Equals(_paritySelectedItem, value)) return;
                _paritySelectedItem = value;
                OnPropertyChanged("ParitySelectedItem");
            }
        }

        public AsyncObservableCollection<PanelInputItem> StopBitsSource
        {
            get => _stopBitsSource;
            set
            {
                if (Equals(_stopBitsSource, value)) return;
                _stopBitsSource = value;
                OnPropertyChanged("StopBitsSource");
            }
        }

        public PanelInputItem StopBitsSelectedItem
        {
            get => _stopBitsSelectedItem;
            set
            {
                if (Equals(_stopBitsSelectedItem, value)) return;
                _stopBitsSelectedItem = value;
                OnPropertyChanged("StopBitsSelectedItem");
            }
        }

        public string IpAddress
        {
            get => _ipAddress;
            set
            {
                if (string.Equals(_ipAddress, value, StringComparison.Ordinal)) return;
                _ipAddress = value;
                OnPropertyChanged("IpAddress");
            }
        }

        public int IpPort
        {
            get => _ipPort;
            set
            {
                if (_ipPort == value) return;
                _ipPort = value;
                OnPropertyChanged("IpPort");
            }
        }

        public string BridgePassword
        {
            get => _bridgePassword;
            set
            {
                // This is one of the two property names the bridge commands watch, so each
                // accepted password edit re-evaluates whether connect and disconnect are enabled.
                if (string.Equals(_bridgePassword, value, StringComparison.Ordinal)) return;
                _bridgePassword = value;
                OnPropertyChanged("BridgePassword");
            }
        }

        public AsyncObservableCollection<PanelInputItem> ProtocolTcpSource
        {
            get => _protocolTcpSource;
            set
            {
                if (Equals(_protocolTcpSource, value)) return;
                _protocolTcpSource = value;
                OnPropertyChanged("ProtocolTcpSource");
            }
        }

        public PanelInputItem ProtocolTcpSelectedItem
        {
            get => _protocolTcpSelectedItem;
            set
            {
                if (Equals(_protocolTcpSelectedItem, value)) return;
                _protocolTcpSelectedItem = value;
                OnPropertyChanged("ProtocolTcpSelectedItem");
            }
        }

        public bool IsConnected
        {
            get => _isConnected;
            set
            {
                if (value == _isConnected) return;
                _isConnected = value;

                // The dependent display properties are announced before IsConnected itself. The
                // parent's BridgeIsConnected is then updated, so the driver-test panel holds the
                // same state.
                OnPropertyChanged(nameof(ConnectingString));
                OnPropertyChanged(nameof(ConnectActionVisibility));
                OnPropertyChanged(nameof(DisconnectActionVisibility));

                _mainViewModel.PnlDriverTestViewModel.BridgeIsConnected = _isConnected;
                OnPropertyChanged("IsConnected");
            }
        }

        public bool IsConnecting
        {
            get => _isConnecting;
            set
            {
                if (_isConnecting == value) return;
                _isConnecting = value;
                OnPropertyChanged(nameof(ConnectingString));
                OnPropertyChanged("IsConnecting");
            }
        }

        /// <summary>
        /// Text for an operation in progress. While IsConnecting is true, an existing connection
        /// means a disconnect is under way and no connection means a connect; otherwise the text is
        /// empty. For example, BridgeDisconnection sets IsConnecting while IsConnected is still
        /// true, which gives the Disconnecting text.
        /// </summary>
        public string ConnectingString
        {
            get
            {
                if (IsConnecting)
                    return IsConnected
                               ? Status.Disconnecting.Localize()
                               : Status.Connecting.Localize();

                return string.Empty;
            }
        }

        /// <summary>
        /// Exactly one of the two actions is Visible at a time, decided only by IsConnected, whose
        /// setter raises both names.
        /// </summary>
        public Visibility ConnectActionVisibility => IsConnected ? Visibility.Collapsed : Visibility.Visible;
        public Visibility DisconnectActionVisibility => IsConnected ? Visibility.Visible : Visibility.Collapsed;

        public Brush ConnectionIcon
        {
            get => _connectionIcon;
            set
            {
                if (Equals(_connectionIcon, value)) return;
                _connectionIcon = value;
                OnPropertyChanged("ConnectionIcon");
            }
        }

        /// <summary>
        /// When invoked by BridgeConnectCommand this runs on that command's new thread.
        /// IsConnecting brackets the parent's StartModbusBridge call for the bridge tab, and its
        /// result becomes IsConnected. On failure the icon turns red and the parent's _errorMsg is
        /// reported, or the localized internal-error text if that message is null or empty. On
        /// success the icon turns green.
        /// </summary>
        public void BridgeConnection()
        {
            IsConnecting = true;
            IsConnected = _parentViewModel.StartModbusBridge(PanelDriverTestTabEnum.TabBridge);
            // IsConnecting is cleared before any error is reported, so the Connecting text is
            // already gone by then.
            IsConnecting = false;
            if (!IsConnected)
            {
                ConnectionIcon = (Brush) new BrushConverter().ConvertFrom("Red");
                if (!string.IsNullOrEmpty(_parentViewModel._errorMsg))
                    UserMessage.OperationError(_parentViewModel._errorMsg);
                else
                    UserMessage.OperationError(DriverEditorWindow.UserMessages.ErrorInternal
                                                      .Localize());
            }
            else
            {
                ConnectionIcon = (Brush) new BrushConverter().ConvertFrom("Green");
            }
        }

        /// <summary>
        /// Mirrors BridgeConnection for the stop path. IsConnecting is set while IsConnected is
        /// still true, so ConnectingString reads Disconnecting while the parent's StopModbusBridge
        /// runs for the bridge tab. Afterwards the state becomes not connected and the icon returns
        /// to gray.
        /// </summary>
        public void BridgeDisconnection()
        {
            IsConnecting = true;
            _parentViewModel.StopModbusBridge(PanelDriverTestTabEnum.TabBridge);
            // IsConnected becomes false once StopModbusBridge returns, and through its setter the
            // parent's BridgeIsConnected is set to false as well.
            IsConnected = false;
            ConnectionIcon = (Brush) new BrushConverter().ConvertFrom("Gray");
            IsConnecting = false;
        }

        /// <summary>
        /// Called by the view's code-behind with the PasswordBoxEdit value. Going through
        /// BridgePassword means an unchanged password raises nothing, while a changed one
        /// re-evaluates both bridge commands.
        /// </summary>
        internal void OnPasswordChanged(string pwd)
        {
            BridgePassword = pwd;
        }
    }
}
