/*
 * Backs the driver test panel of the Modbus driver editor. It fills the selection lists from a
 * DriverItem, builds one Modbus request for the chosen frame, and sends it one or more times over
 * a serial port, a direct TCP connection, a TCP gateway or a bridge. Answers are decoded into grid
 * rows. Control runs from InitPanelData through the configuration, group and frame selection
 * handlers down to LoadVariablesToRead; SendModbusRequest then builds a ModbusRequestManager and
 * loops in StartSendingModbusRequests. SelectedTab picks the protocol and the transport at every
 * stage, and _drvAddrType, set in InitPanelData, drives the offset math when response hex is cut
 * into rows.
 */
namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using static FENTATIA.Localization.Keys.Windows.Modbus;
    using FENTATIA.UI.Controls.ModbusDriverEditor.Commands;
    using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
    using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
    using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
    using FENTATIA.Model.Helpers;
    using FENTATIA.UI.Common;
    using static Model.Helpers.ModbusRequestHelper;
    using DriverEditorWindow = FENTATIA.Localization.Keys.Windows.Modbus.DriverEditorWindow;
    using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest.Bridge;
    using FENTATIA.Model.Helpers.UwpBridge;
    using Enumerators = FENTATIA.Model.Helpers.UwpBridge.Enumerators;
    using FENTATIA.Model.Installation;

    public class UcPanelDriverTestViewModel : UcPanelViewModelBase
    {

        /// <summary>
        /// Bridge panel view model. InitPanelData, ModbusRequestPerfom,
        /// SendGatewayConfigurationRequest and GetRTUConfigurationParameters all read from it, so
        /// it has to be assigned before the panel is initialised or a test is sent.
        /// </summary>
        private UcPanelDriverTestBridgeViewModel _pnlBridgeViewModel;

        //Settings

        /// <summary>
        /// Gets or sets the Bridge viewmodel panel
        /// </summary>
        public UcPanelDriverTestBridgeViewModel PnlBridgeViewModel
        {
            get => _pnlBridgeViewModel;
            // Right after the change notification, the new value receives the base class's
            // _mainViewModel, so a replaced bridge panel is linked at once. Assigning an equal
            // value skips both the notification and the link.
            set
            {
                if (Equals(_pnlBridgeViewModel, value))
                {
                    return;
                }
                _pnlBridgeViewModel = value;
                OnPropertyChanged(nameof(PnlBridgeViewModel));
                // Pass main viewmodel reference to bridge viewmodel
                _pnlBridgeViewModel.SetMainViewModel(_mainViewModel);
            }
        }

        /// <summary>
        /// Error text shown by SendModbusRequest when no request manager could be built;
        /// StartModbusBridge writes it when the bridge fails to start. While it is empty, the
        /// generic internal error message is shown instead.
        /// </summary>
        internal string _errorMsg = "";

        #region Constructor Methods
        /// <summary>
        /// Creates every collection before anything touches them. ClearRequestData below clears
        /// ReadDataSource, so it has to run after the grids exist. The serial parameter, address,
        /// configuration, group and frame lists start empty and are filled by InitPanelData and the
        /// selection handlers.
        /// </summary>
        public UcPanelDriverTestViewModel()
        {
            //Initiatize Comboboxes
            BaudRateSource = new AsyncObservableCollection<PanelInputItem>();
            DataBitsSource = new AsyncObservableCollection<PanelInputItem>();
            ParitySource = new AsyncObservableCollection<PanelInputItem>();
            StopBitsSource = new AsyncObservableCollection<PanelInputItem>();
            AddressSource = new AsyncObservableCollection<PanelInputItem>();
            // Ids are the enum values and Keys their names; the first entry, ModbusTcp, is
            // selected by default.
            ProtocolTcpSource = new AsyncObservableCollection<PanelInputItem>
            {
                new PanelInputItem { Id = (int)ModbusTcpProtocolTypeEnum.ModbusTcp, Key = ModbusTcpProtocolTypeEnum.ModbusTcp.ToString(), Label = DriverEditorWindow.DriverTestProtocolModbusTcp.Localize()},
                new PanelInputItem { Id = (int)ModbusTcpProtocolTypeEnum.ModbusOverTcp, Key = ModbusTcpProtocolTypeEnum.ModbusOverTcp.ToString(), Label = DriverEditorWindow.DriverTestProtocolModbusOverTcp.Localize()}
            };
            ProtocolTcpSelectedItem = ProtocolTcpSource[0];
            ConfigurationSource = new AsyncObservableCollection<PanelInputItem>();
            GroupSource = new AsyncObservableCollection<PanelInputItem>();
            FrameSource = new AsyncObservableCollection<PanelInputItem>();

            ComPortSource = new AsyncObservableCollection<PanelInputItem>();

            //Initiatize Grids
            ReadDataSource = new AsyncObservableCollection<RowReadDataViewModel>();
            WriteDataSource = new AsyncObservableCollection<RowWriteDataViewModel>();

            // Fixed two-entry gateway COM list; index 1 makes COM2, with Id 2, the default that
            // SendGatewayConfigurationRequest sends on the UWP tab.
            GatewayComPortSource = new AsyncObservableCollection<PanelInputItem>
            {
                new PanelInputItem { Id = 1, Key = "COM1", Label = "COM 1" },
                new PanelInputItem { Id = 2, Key = "COM2", Label = "COM 2" }
            };
            GatewayComPortSelectedItem = GatewayComPortSource[1];

            // BrushConverter turns the named colour into a Brush. Gray marks that no request has
            // run yet; the send loop and the TCP connect failure set red or green.
            TrafficLight = (Brush)new BrushConverter().ConvertFrom("Gray");

            //Initialize Request Data
            ClearRequestData();

            //Initialize Commands
            DriverTestReadCommand = new DriverTestReadCommand(this);
            DriverTestStopCommand = new DriverTestStopCommand(this);
        }



        #endregion

        #region Static Values
        /// <summary>
        /// Unit ids used on the gateway path. 248 addresses the gateway's own configuration
        /// registers in SendGatewayConfigurationRequest. 249 addresses every read and write relayed
        /// in PerformBridgeModbusRequest, in place of the device's slave address.
        /// </summary>
        private const int GATEWAY_CFG_ADDR = 248;
        private const int GATEWAY_REQ_ADDR = 249;
        #endregion

        #region Commands

        public ICommand DriverTestReadCommand { get; }
        public ICommand DriverTestStopCommand { get; }
        public ICommand DriverTestConnectCommand { get; }
        public ICommand DriverTestDisconnectCommand { get; }
        #endregion

        #region Settings
        #region Hardware RTU

        private AsyncObservableCollection<PanelInputItem> _baudRateSource;
        /// <summary>
        /// Gets or sets the Driver Baudrates
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> BaudRateSource
        {
            get => _baudRateSource;
            set
            {
                if (Equals(_baudRateSource, value))
                {
                    return;
                }

                _baudRateSource = value;
                OnPropertyChanged(nameof(BaudRateSource));
            }
        }

        private PanelInputItem _baudRateSelectedItem;
        /// <summary>
        /// Gets or sets the Selected Driver Baudrate
        /// </summary>
        public PanelInputItem BaudRateSelectedItem
        {
            get => _baudRateSelectedItem;
            set
            {
                if (Equals(_baudRateSelectedItem, value))
                {
                    return;
                }

                _baudRateSelectedItem = value;
                OnPropertyChanged(nameof(BaudRateSelectedItem));
            }
        }

        private AsyncObservableCollection<PanelInputItem> _dataBitsSource;
        /// <summary>
        /// Gets or sets the Driver Data Bits
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> DataBitsSource
        {
            get => _dataBitsSource;
            set
            {
                if (Equals(_dataBitsSource, value))
                {
                    return;
                }

                _dataBitsSource = value;
                OnPropertyChanged(nameof(DataBitsSource));
            }
        }

        private PanelInputItem _dataBitsSelectedItem;
        /// <summary>
        /// Gets or sets the Selected Driver Data Bits
        /// </summary>
        public PanelInputItem DataBitsSelectedItem
        {
            get => _dataBitsSelectedItem;
            set
            {
                if (Equals(_dataBitsSelectedItem, value))
                {
                    return;
                }

                _dataBitsSelectedItem = value;
                OnPropertyChanged(nameof(DataBitsSelectedItem));
            }
        }

        private AsyncObservableCollection<PanelInputItem> _paritySource;
        /// <summary>
        /// Gets or sets the Driver Parities
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> ParitySource
        {
            get => _paritySource;
            set
            {
                if (Equals(_paritySource, value))
                {
                    return;
                }

                _paritySource = value;
                OnPropertyChanged(nameof(ParitySource));
            }
        }

        private PanelInputItem _paritySelectedItem;
        /// <summary>
        /// Gets or sets the Selected Driver Parity
        /// </summary>
        public PanelInputItem ParitySelectedItem
        {
            get => _paritySelectedItem;
            set
            {
                if (Equals(_paritySelectedItem, value))
                {
                    return;
                }

                _paritySelectedItem = value;
                OnPropertyChanged(nameof(ParitySelectedItem));
            }
        }

        private AsyncObservableCollection<PanelInputItem> _stopBitsSource;
        /// <summary>
        /// Gets or sets the Driver Stop Bits
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> StopBitsSource
        {
            get => _stopBitsSource;
            set
            {
                if (Equals(_stopBitsSource, value))
                {
                    return;
                }

                _stopBitsSource = value;
                OnPropertyChanged(nameof(StopBitsSource));
            }
        }

        private PanelInputItem _stopBitsSelectedItem;
        /// <summary>
        /// Gets or sets the Selected Driver Stop Bits
        /// </summary>
        public PanelInputItem StopBitsSelectedItem
        {
            get => _stopBitsSelectedItem;
            set
            {
                if (Equals(_stopBitsSelectedItem, value))
                {
                    return;
                }

                _stopBitsSelectedItem = value;
                OnPropertyChanged(nameof(StopBitsSelectedItem));
            }
        }

        private AsyncObservableCollection<PanelInputItem> _addressSource;
        /// <summary>
        /// Gets or sets the Driver Device Address
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> AddressSource
        {
            get => _addressSource;
            set
            {
                if (Equals(_addressSource, value))
                {
                    return;
                }

                _addressSource = value;
                OnPropertyChanged(nameof(AddressSource));
            }
        }

        private PanelInputItem _addressSelectedItem;
        /// <summary>
        /// Gets or sets the Selected Driver Device Address
        /// </summary>
        public PanelInputItem AddressSelectedItem
        {
            get => _addressSelectedItem;
            set
            {
                if (Equals(_addressSelectedItem, value))
                {
                    return;
                }

                _addressSelectedItem = value;
                OnPropertyChanged(nameof(AddressSelectedItem));
            }
        }

        private AsyncObservableCollection<PanelInputItem> _protocolTcpSource;
        /// <summary>
        /// Gets or sets the Driver Protocol TCP list
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> ProtocolTcpSource
        {
            get => _protocolTcpSource;
            set
            {
                if (Equals(_protocolTcpSource, value))
                {
                    return;
                }

                _protocolTcpSource = value;
                OnPropertyChanged(nameof(ProtocolTcpSource));
            }
        }

        private PanelInputItem _protocolTcpSelectedItem;
        /// <summary>
        /// Gets or sets the Selected Driver Protocol TCP list Item
        /// </summary>
        public PanelInputItem ProtocolTcpSelectedItem
        {
            get => _protocolTcpSelectedItem;
            set
            {
                if (Equals(_protocolTcpSelectedItem, value))
                {
                    return;
                }

                _protocolTcpSelectedItem = value;
                OnPropertyChanged(nameof(ProtocolTcpSelectedItem));
            }
        }

        #region Request Variables

        /// <summary>
        /// Milliseconds. It is copied into ModbusRequest.ResponseTimeout and, plus 100, into the
        /// serial read and write timeouts, so the default 500 gives 600 ms. InitPanelData
        /// overwrites it from the driver's FrameTimeoutResponse, but only while connection settings
        /// are being reset.
        /// </summary>
        private int _communicationTimeOut = 500;
        public int CommunicationTimeOut
        {
            get => _communicationTimeOut;
            set
            {
                if (_communicationTimeOut == value)
                {
                    return;
                }
                _communicationTimeOut = value;
                OnPropertyChanged(nameof(CommunicationTimeOut));
            }
        }

        /// <summary>
        /// Milliseconds slept between repeated requests and between the gateway configuration write
        /// and the first relayed request. InitPanelData takes it from the driver's DelayOnNextFrame
        /// under the same reset condition as the timeout.
        /// </summary>
        private int _interframeRate = 20;
        public int InterframeRate
        {
            get => _interframeRate;
            set
            {
                if (_interframeRate == value)
                {
                    return;
                }
                _interframeRate = value;
                OnPropertyChanged(nameof(InterframeRate));
            }
        }
        #endregion

        #endregion

        #region Hardware TCP

        private string _ipAddress;
        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        public string IpAddress
        {
            get => _ipAddress;
            set
            {
                if (string.Equals(_ipAddress, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ipAddress = value;
                OnPropertyChanged(nameof(IpAddress));
            }
        }

        /// <summary>
        /// 502 is the standard Modbus TCP port; only the TCP tab reads this value.
        /// </summary>
        private int _ipPort = 502;
        /// <summary>
        /// Gets or sets the IP Port.
        /// </summary>
        public int IpPort
        {
            get => _ipPort;
            set
            {
                if (_ipPort == value)
                {
                    return;
                }
                _ipPort = value;
                OnPropertyChanged(nameof(IpPort));
            }
        }

        private string _gatewayIpAddress;
        /// <summary>
        /// Gets or sets the Gateway Ip address.
        /// </summary>
        public string GatewayIpAddress
        {
            get => _gatewayIpAddress;
            set
            {
                if (string.Equals(_gatewayIpAddress, value, StringComparison.Ordinal))
                {
                    return;
                }

                _gatewayIpAddress = value;
                OnPropertyChanged(nameof(GatewayIpAddress));
            }
        }

        /// <summary>
        /// Gateway port used by the UWP tab. The bridge tab's RTU path does not read it and
        /// connects to port 503 directly.
        /// </summary>
        private int _gatewayIpPort = 503;
        /// <summary>
        /// Gets or sets the Gateway IP Port.
        /// </summary>
        public int GatewayIpPort
        {
            get => _gatewayIpPort;
            set
            {
                if (_gatewayIpPort == value)
                {
                    return;
                }
                _gatewayIpPort = value;
                OnPropertyChanged(nameof(GatewayIpPort));
            }
        }

        private AsyncObservableCollection<PanelInputItem> _configurationSource;
        /// <summary>
        /// Gets or sets the Driver PNL197J_S Configuration List
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> ConfigurationSource
        {
            get => _configurationSource;
            set
            {
                if (Equals(_configurationSource, value))
                {
                    return;
                }

                _configurationSource = value;
                OnPropertyChanged(nameof(ConfigurationSource));
            }
        }

        private PanelInputItem _configurationSelectedItem;
        /// <summary>
        /// Gets or sets the Selected Driver PNL197J_S Configuration
        /// </summary>
        public PanelInputItem ConfigurationSelectedItem
        {
            get => _configurationSelectedItem;
            set
            {
                if (Equals(_configurationSelectedItem, value))
                {
                    return;
                }

                _configurationSelectedItem = value;
                OnPropertyChanged(nameof(ConfigurationSelectedItem));
            }
        }
        #endregion
        #endregion

        #region Requests

        /// <summary>
        /// Set from the selected frame's VarsStr by LoadVariablesToRead and emptied by
        /// ResetPanelDate and at the start of every frame load.
        /// </summary>
        private string _variablesToRead;
        /// <summary>
        /// Gets or sets the Variables to read
        /// </summary>
        public string VariablesToRead
        {
            get => _variablesToRead;
            set
            {
                if (string.Equals(_variablesToRead, value, StringComparison.Ordinal))
                {
                    return;
                }

                _variablesToRead = value;
                OnPropertyChanged(nameof(VariablesToRead));
            }
        }

        private AsyncObservableCollection<PanelInputItem> _groupSource;
        /// <summary>
        /// Gets or sets the Device Group List
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> GroupSource
        {
            get => _groupSource;
            set
            {
                if (Equals(_groupSource, value))
                {
                    return;
                }

                _groupSource = value;
                OnPropertyChanged(nameof(GroupSource));
            }
        }

        private PanelInputItem _groupSelectedItem;
        /// <summary>
        /// Gets or sets the Selected Device Group
        /// </summary>
        public PanelInputItem GroupSelectedItem
        {
            get => _groupSelectedItem;
            set
            {
                if (Equals(_groupSelectedItem, value))
                {
                    return;
                }

                _groupSelectedItem = value;
                OnPropertyChanged(nameof(GroupSelectedItem));
            }
        }

        private AsyncObservableCollection<PanelInputItem> _frameSource;
        /// <summary>
        /// Gets or sets the Device Frame List
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> FrameSource
        {
            get => _frameSource;
            set
            {
                if (Equals(_frameSource, value))
                {
                    return;
                }

                _frameSource = value;
                OnPropertyChanged(nameof(FrameSource));
            }
        }

        private PanelInputItem _frameSelectedItem;
        /// <summary>
        /// Gets or sets the Selected Device Frame
        /// </summary>
        public PanelInputItem FrameSelectedItem
        {
            get => _frameSelectedItem;
            set
            {
                if (Equals(_frameSelectedItem, value))
                {
                    return;
                }

                _frameSelectedItem = value;
                OnPropertyChanged(nameof(FrameSelectedItem));
            }
        }

        /// <summary>
        /// Request string from the request manager, set by SendModbusRequest just before the send
        /// loop starts and emptied by ClearRequestData.
        /// </summary>
        private string _requestData;
        /// <summary>
        /// Gets or sets the Modbus Request
        /// </summary>
        public string RequestData
        {
            get => _requestData;
            set
            {
                if (string.Equals(_requestData, value, StringComparison.Ordinal))
                {
                    return;
                }

                _requestData = value;
                OnPropertyChanged(nameof(RequestData));
            }
        }

        /// <summary>
        /// Filled once per send, from the manager's ResponseString, on the attempt that also fills
        /// the read grid.
        /// </summary>
        private string _responseData;
        /// <summary>
        /// Gets or sets the Modbus Response
        /// </summary>
        public string ResponseData
        {
            get => _responseData;
            set
            {
                if (string.Equals(_responseData, value, StringComparison.Ordinal))
                {
                    return;
                }

                _responseData = value;
                OnPropertyChanged(nameof(ResponseData));
            }
        }
        #endregion

        #region Results

        private int _errorsTimeout;
        /// <summary>
        /// Gets or sets the Number of Timeout Errors
        /// </summary>
        public int ErrorsTimeout
        {
            get => _errorsTimeout;
            set
            {
                if (_errorsTimeout == value)
                {
                    return;
                }
                _errorsTimeout = value;
                OnPropertyChanged(nameof(ErrorsTimeout));
            }
        }

        private int _errorsAddress;
        /// <summary>
        /// Gets or sets the Number of Address Errors
        /// </summary>
        public int ErrorsAddress
        {
            get => _errorsAddress;
            set
            {
                if (_errorsAddress == value)
                {
                    return;
                }
                _errorsAddress = value;
                OnPropertyChanged(nameof(ErrorsAddress));
            }
        }

        private int _errorsData;
        /// <summary>
        /// Gets or sets the Number of Data Errors
        /// </summary>
        public int ErrorsData
        {
            get => _errorsData;
            set
            {
                if (_errorsData == value)
                {
                    return;
                }
                _errorsData = value;
                OnPropertyChanged(nameof(ErrorsData));
            }
        }

        private int _errorsCrc;
        /// <summary>
        /// Gets or sets the Number of CRC Errors
        /// </summary>
        public int ErrorsCrc
        {
            get => _errorsCrc;
            set
            {
                if (_errorsCrc == value)
                {
                    return;
                }
                _errorsCrc = value;
                OnPropertyChanged(nameof(ErrorsCrc));
            }
        }

        private int _errorsOther;
        /// <summary>
        /// Gets or sets the Number of Other Errors
        /// </summary>
        public int ErrorsOther
        {
            get => _errorsOther;
            set
            {
                if (_errorsOther == value)
                {
                    return;
                }
                _errorsOther = value;
                OnPropertyChanged(nameof(ErrorsOther));
            }
        }

        /// <summary>
        /// Number of times the loop in StartSendingModbusRequests sends the same request.
        /// ResetPanelDate sets it to 1, and ResetRequestCounters leaves it alone. With zero or a
        /// negative value the loop body never runs and nothing is sent.
        /// </summary>
        private int _numberOfRequests;
        /// <summary>
        /// Gets or sets the Number of Requests
        /// </summary>
        public int NumberOfRequests
        {
            get => _numberOfRequests;
            set
            {
                if (_numberOfRequests == value)
                {
                    return;
                }
                _numberOfRequests = value;
                OnPropertyChanged(nameof(NumberOfRequests));
            }
        }

        /// <summary>
        /// UpdateRequestCounters increments this once per attempt, success or not. After a run it
        /// holds the number of attempts actually made, which is lower than NumberOfRequests when
        /// the loop ends early.
        /// </summary>
        private int _numberOfReads;
        /// <summary>
        /// Gets or sets the Number of Running Reads
        /// </summary>
        public int NumberOfReads
        {
            get => _numberOfReads;
            set
            {
                if (_numberOfReads == value)
                {
                    return;
                }
                _numberOfReads = value;
                OnPropertyChanged(nameof(NumberOfReads));
            }
        }

        private Brush _trafficLight;
        /// <summary>
        /// Gets or sets the Traffic Light to indicate progress
        /// </summary>
        public Brush TrafficLight
        {
            get => _trafficLight;
            set
            {
                if (Equals(_trafficLight, value))
                {
                    return;
                }

                _trafficLight = value;
                OnPropertyChanged(nameof(TrafficLight));
            }
        }

        private AsyncObservableCollection<RowReadDataViewModel> _readDataSource;
        /// <summary>
        /// Gets or sets the the Read data grid
        /// </summary>
        public AsyncObservableCollection<RowReadDataViewModel> ReadDataSource
        {
            get => _readDataSource;
            set
            {
                if (Equals(_readDataSource, value))
                {
                    return;
                }

                _readDataSource = value;
                OnPropertyChanged(nameof(ReadDataSource));
            }
        }

        private AsyncObservableCollection<RowWriteDataViewModel> _writeDataSource;
        /// <summary>
        /// Gets or sets the the Write data grid
        /// </summary>
        public AsyncObservableCollection<RowWriteDataViewModel> WriteDataSource
        {
            get => _writeDataSource;
            set
            {
                if (Equals(_writeDataSource, value))
                {
                    return;
                }

                _writeDataSource = value;
                OnPropertyChanged(nameof(WriteDataSource));
            }
        }
        #endregion

        #region Settings & Panel Visibility

        // Gateway
        private AsyncObservableCollection<PanelInputItem> _gatewayComPortSource;
        /// <summary>
        /// Gets or sets the Gateway COM Ports
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> GatewayComPortSource
        {
            get => _gatewayComPortSource;
            set
            {
                if (Equals(_gatewayComPortSource, value))
                {
                    return;
                }

                _gatewayComPortSource = value;
                OnPropertyChanged(nameof(GatewayComPortSource));
            }
        }

        private PanelInputItem _gatewayComPortSelectedItem;
        /// <summary>
        /// Gets or sets the Selected Gateway COM Port
        /// </summary>
        public PanelInputItem GatewayComPortSelectedItem
        {
            get => _gatewayComPortSelectedItem;
            set
            {
                if (Equals(_gatewayComPortSelectedItem, value))
                {
                    return;
                }

                _gatewayComPortSelectedItem = value;
                OnPropertyChanged(nameof(GatewayComPortSelectedItem));
            }
        }

        // Status
        private AsyncObservableCollection<PanelInputItem> _comPortSource;
        /// <summary>
        /// Gets or sets the Driver COM Ports
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> ComPortSource
        {
            get => _comPortSource;
            set
            {
                if (Equals(_comPortSource, value))
                {
                    return;
                }

                _comPortSource = value;
                OnPropertyChanged(nameof(ComPortSource));
            }
        }

        private PanelInputItem _comPortSelectedItem;
        /// <summary>
        /// Gets or sets the Selected Driver COM
        /// </summary>
        public PanelInputItem ComPortSelectedItem
        {
            get => _comPortSelectedItem;
            set
            {
                if (Equals(_comPortSelectedItem, value))
                {
                    return;
                }

                _comPortSelectedItem = value;
                OnPropertyChanged(nameof(ComPortSelectedItem));
            }
        }

        /// <summary>
        /// Chosen transport tab. It decides the request protocol, whether a serial port is built,
        /// which connection ModbusRequestPerfom uses, and where the gateway COM id and serial
        /// settings come from.
        /// </summary>
        private PanelDriverTestTabEnum _selectedTab;
        public PanelDriverTestTabEnum SelectedTab
        {
            get => _selectedTab;
            set
            {
                if (_selectedTab == value)
                {
                    return;
                }
                _selectedTab = value;
                // SelectedTabIdx is derived from this value, so it is notified as well.
                OnPropertyChanged(nameof(SelectedTabIdx));
                OnPropertyChanged(nameof(SelectedTab));
            }
        }

        /// <summary>
        /// Integer view of SelectedTab for index-based bindings. Setting it goes through the
        /// SelectedTab setter, which raises both notifications; the index is then notified once
        /// more here.
        /// </summary>
        public int SelectedTabIdx
        {
            get => (int)SelectedTab;
            set
            {
                if (SelectedTabIdx == value)
                {
                    return;
                }
                SelectedTab = (PanelDriverTestTabEnum)value;
                OnPropertyChanged(nameof(SelectedTabIdx));
            }
        }

        /// <summary>
        /// Starts true, so the first InitPanelData fills COM ports, serial lists, slave addresses
        /// and timing from the driver. InitPanelData then clears it, so later calls keep the user's
        /// choices until the flag is set to true again.
        /// </summary>
        private bool _resetConnectionSettings = true;
        /// <summary>
        /// Gets or sets if the Panel has to be reset to initialize again
        /// connection settings as Baud, Parity, etc..
        /// </summary>
        public bool ResetConnectionSettings
        {
            get => _resetConnectionSettings;
            set
            {
                if (_resetConnectionSettings == value)
                {
                    return;
                }
                _resetConnectionSettings = value;
                OnPropertyChanged(nameof(ResetConnectionSettings));
            }
        }

        /// <summary>
        /// True while SendModbusRequest runs. The send loop ends early once it reads false here,
        /// and the loop clears it itself after filling the grid.
        /// </summary>
        private bool _isWorking;
        /// <summary>
        /// Gets or sets if the Working Flag is Active or not
        /// </summary>
        public bool IsWorking
        {
            get => _isWorking;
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
        /// Gets if the Working Flag is not Active
        /// </summary>
        public bool IsNotWorking => !IsWorking;

        /// <summary>
        /// Set by OnGroupSelection from the group type. The setter also notifies the two visibility
        /// properties below, which switch between the read field and the write field.
        /// </summary>
        private bool _isAWriteTest;
        /// <summary>
        /// Gets or sets if the Group is of Write Type or not
        /// </summary>
        public bool IsAWriteTest
        {
            get => _isAWriteTest;
            set
            {
                if (_isAWriteTest == value)
                {
                    return;
                }
                _isAWriteTest = value;
                OnPropertyChanged(nameof(IsAWriteTest));
                OnPropertyChanged(nameof(IsNotAWriteTest));
                OnPropertyChanged(nameof(ReadFieldVisibility));
                OnPropertyChanged(nameof(WriteFieldVisibility));
            }
        }

        /// <summary>
        /// Gets if the Group is not of Write Type
        /// </summary>
        public bool IsNotAWriteTest => !IsAWriteTest;

        /// <summary>
        /// Gets the Read Field's Visibility
        /// </summary>
        public Visibility ReadFieldVisibility => IsAWriteTest ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// Gets the Write Field's Visibility
        /// </summary>
        public Visibility WriteFieldVisibility => IsAWriteTest ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Set by OnGroupSelection; true only for SingleDigital and MultiDigital groups.
        /// </summary>
        private bool _isADigitalGroup;
        /// <summary>
        /// Gets or sets if the Group is of Digital Group Type or not
        /// </summary>
        public bool IsADigitalGroup
        {
            get => _isADigitalGroup;
            set
            {
                if (_isADigitalGroup == value)
                {
                    return;
                }
                _isADigitalGroup = value;
                OnPropertyChanged(nameof(IsADigitalGroup));
                OnPropertyChanged(nameof(IsNotADigitalGroup));
            }
        }

        /// <summary>
        /// Gets if the Group is not of Digital Group Type or not
        /// </summary>
        public bool IsNotADigitalGroup => !IsADigitalGroup;

        /// <summary>
        /// InitPanelData sets this to visible and then collapses it for TCP drivers.
        /// </summary>
        private Visibility _driverTestRtuIsVisible;
        public Visibility DriverTestRtuIsVisible
        {
            get => _driverTestRtuIsVisible;
            set
            {
                if (_driverTestRtuIsVisible == value)
                {
                    return;
                }
                _driverTestRtuIsVisible = value;
                OnPropertyChanged(nameof(DriverTestRtuIsVisible));
            }
        }

        /// <summary>
        /// A new bridge connection is created on each StartModbusBridge call on the bridge tab, and
        /// StopModbusBridge stops it. It stays null until the bridge is first started.
        /// </summary>
        private ConnectionUwpBridgeBase _uwpBridgeConn = null;

        private bool _bridgeIsConnected = false;
        /// <summary>
        /// Gets or sets if the Bridge is Connected or not
        /// </summary>
        public bool BridgeIsConnected
        {
            get => _bridgeIsConnected;
            set
            {
                if (_bridgeIsConnected == value)
                {
                    return;
                }
                _bridgeIsConnected = value;
                OnPropertyChanged(nameof(BridgeIsConnected));
            }
        }

        /// <summary>
        /// Gets Bridge Visibilty according to debug mode settings.
        /// </summary>
        public bool IsFeatureBridgeEnabled => Installation.GetInstance().IsDebugMode;

        /// <summary>
        /// Gets Bridge Visibilty according to debug mode settings.
        /// </summary>
        public Visibility IsFeatureBridgeVisible => IsFeatureBridgeEnabled ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Gets Bridge Visibilty according to not debug mode settings.
        /// </summary>
        public Visibility IsNotFeatureBridgeVisible => IsFeatureBridgeEnabled ? Visibility.Collapsed : Visibility.Visible;

        #endregion

        #region Initialization Methods

        /// <summary>
        /// Prepares the panel for a driver. PnlBridgeViewModel is initialised first, so it must
        /// already be assigned. The tab and RTU visibility follow the port type, per-test state is
        /// cleared, and the address type is stored on every call. COM ports, serial lists, slave
        /// addresses and timing are rebuilt only while ResetConnectionSettings is true. The
        /// configuration list is rebuilt on every call and its first entry selected, or null when
        /// the driver has none.
        /// </summary>
        public void InitPanelData(DriverItem selectedDriver)
        {
            // Pass Driver info to Bridge UserControl ViewModel
            PnlBridgeViewModel.InitPanelData(selectedDriver);

            DriverTestRtuIsVisible = Visibility.Visible;
            SelectedTab = PanelDriverTestTabEnum.TabRtu;
            // A TCP driver hides the RTU tab and switches to TCP; any other port type keeps the
            // RTU tab selected.
            if (selectedDriver.PortType == PORT_TYPE.TCP)
            {
                DriverTestRtuIsVisible = Visibility.Collapsed;
                SelectedTab = PanelDriverTestTabEnum.TabTcp;
            }

            // Fixed driver test with different test
            ResetPanelDate();
            // Each driver starts as a read test with nothing running; OnGroupSelection later sets
            // the write flag from the chosen group.
            IsWorking = false;
            IsAWriteTest = false;

            // Stored for offset math in GetRowDataFromBuffer and for request building. It belongs
            // to the driver, so it is taken on every call, not only with the connection settings.
            _drvAddrType = (ADDRESS_TYPE)selectedDriver.AddressMapSize;

            if (ResetConnectionSettings)
            {
                // Cleared first, so this block runs once per reset request and later calls keep
                // the user's selections.
                ResetConnectionSettings = false;
                ComPortSource.Clear();
                int index = 0;
                // Ids are positions in the port-name list. The label carries the port name that
                // GetRTUConfigurationParameters passes to SerialPort.
                foreach (string port in System.IO.Ports.SerialPort.GetPortNames())
                {
                    ComPortSource.Add(new PanelInputItem { Id = index++, Label = port });
                }
                if (ComPortSource != null && ComPortSource.Any())
                {
                    ComPortSelectedItem = ComPortSource[0];
                }
                // Each list comes from the driver's value through the main view model.
                // GetDefaultItem then picks the item flagged IsChecked, or the first item when
                // none is flagged.
                BaudRateSource = new AsyncObservableCollection<PanelInputItem>(_mainViewModel.GetPortParametersList(selectedDriver.BaudRate));
                BaudRateSelectedItem = GetDefaultItem(BaudRateSource);
                DataBitsSource = new AsyncObservableCollection<PanelInputItem>(_mainViewModel.GetPortParametersList(selectedDriver.DataBits));
                DataBitsSelectedItem = GetDefaultItem(DataBitsSource);
                ParitySource = new AsyncObservableCollection<PanelInputItem>(_mainViewModel.GetPortParametersList(selectedDriver.Parity));
                // The labels are replaced by localized parity names, so
                // GetRTUConfigurationParameters reads the parity from Key instead. A label other
                // than N, E or O becomes an empty string.
                ParitySource.ToList().ForEach(item => item.Label = GetParityLocalization(item.Label));
                ParitySelectedItem = GetDefaultItem(ParitySource);
                StopBitsSource = new AsyncObservableCollection<PanelInputItem>(_mainViewModel.GetPortParametersList(selectedDriver.StopBit));
                StopBitsSelectedItem = GetDefaultItem(StopBitsSource);
                AddressSource.Clear();
                // Only the first address range of the driver is used to build the slave address
                // list.
                if (selectedDriver.DriverAddessList != null && selectedDriver.DriverAddessList.Any())
                {
                    int minAddr = selectedDriver.DriverAddessList[0].Addr1Min;
                    int maxAddr = selectedDriver.DriverAddessList[0].Addr1Max;
                    // Clamped to 1..255: Addr1Min 0 with Addr1Max 300 gives 255 items, 1 to 255.
                    // When the minimum ends above the maximum, the maximum is raised to it, so min
                    // 10 with max 5 yields the single item 10.
                    if (minAddr < 1)
                    {
                        minAddr = 1;
                    }

                    if (maxAddr > 255)
                    {
                        maxAddr = 255;
                    }

                    if (minAddr > maxAddr)
                    {
                        maxAddr = minAddr;
                    }

                    for (int addr = minAddr; addr <= maxAddr; addr++)
                    {
                        AddressSource.Add(new PanelInputItem { Id = addr, Label = addr.ToString() });
                    }
                }
                // Reset to null before reselecting, so no address from a previous driver stays
                // selected when the new list is empty.
                AddressSelectedItem = null;
                if (AddressSource != null && AddressSource.Any())
                {
                    AddressSelectedItem = AddressSource[0];
                }
                // Without DriverOpt, the current timeout and interframe values stay as they were.
                if (selectedDriver.DriverOpt != null)
                {
                    CommunicationTimeOut = selectedDriver.DriverOpt.FrameTimeoutResponse;
                    InterframeRate = selectedDriver.DriverOpt.DelayOnNextFrame;
                }
            }

            // Rebuilt on every call, even when connection settings are kept, because
            // configurations belong to the driver.
            ConfigurationSource.Clear();
            if (selectedDriver.ConfigurationList != null && selectedDriver.ConfigurationList.Any())
            {
                foreach (DriverConfiguration config in selectedDriver.ConfigurationList)
                {
                    // Data keeps the configuration object so that OnConfigurationSelection can
                    // load its groups from it.
                    ConfigurationSource.Add(new PanelInputItem { Id = config.IdDrvConfig, Key = config.Name, Label = config.Name, Data = config });
                }
            }
            // Cleared first, so an empty configuration list leaves no stale selection from the
            // previous driver.
            ConfigurationSelectedItem = null;
            if (ConfigurationSource.Any())
            {
                ConfigurationSelectedItem = ConfigurationSource[0];
            }
        }
        // Fixed driver test with different test
        private void ResetPanelDate()
        {
            // Reset Request Number
            NumberOfRequests = 1;

            // Reset VariablesToRead
            VariablesToRead = string.Empty;

            // Reset Write DataGrid
            WriteDataSource.Clear();

            // Clear Request Data
            ClearRequestData();
        }
        /// <summary>
        /// Resets everything a single run produces: counters, the read grid, the request and
        /// response text, and the gray light. NumberOfRequests, VariablesToRead and the write grid
        /// are kept; ResetPanelDate clears those as well.
        /// </summary>
        private void ClearRequestData()
        {
            //Clear Counters
            ResetRequestCounters();

            //Clear Read DataGrid
            ReadDataSource.Clear();

            //Clear Request String
            RequestData = string.Empty;

            //Clear Response String
            ResponseData = string.Empty;

            //Initialize Not Performed Traffic Light
            TrafficLight = (Brush)new BrushConverter().ConvertFrom("Gray");
        }
        /// <summary>
        /// Rebuilds the group list for a configuration and selects the first group, or null when
        /// there is none. Each label prefers the group's description in the language given by
        /// VmucDriverLanguageType.PT and falls back to the group name. SingleOrDefault throws if a
        /// group carries more than one label for that language.
        /// </summary>
        public void LoadGroupList(DriverConfiguration drvConfig)
        {
            GroupSource.Clear();
            if (drvConfig.GroupList != null && drvConfig.GroupList.Any())
            {
                foreach (DriverGroup group in drvConfig.GroupList)
                {
                    string groupLabel = group.Name;
                    DriverLabel label = group.DeviceLabels.SingleOrDefault(l => l.Lang == VmucDriverLanguageType.PT.GetDescription());
                    if (label != null)
                    {
                        groupLabel = label.Desc;
                    }
                    GroupSource.Add(new PanelInputItem { Id = group.IdDriverGroup, Key = group.Name, Label = groupLabel, Data = group });
                }
            }
            GroupSelectedItem = null;
            if (GroupSource.Any())
            {
                GroupSelectedItem = GroupSource[0];
            }
        }

        /// <summary>
        /// Frame ids are the positions 0, 1, 2… in the group's list, not frame identifiers. Data
        /// holds the frame object for OnFrameSelection.
        /// </summary>
        public void LoadFrameList(DriverGroup drvGroup)
        {
            FrameSource.Clear();
            if (drvGroup.FrameList != null && drvGroup.FrameList.Any())
            {
                int index = 0;
                foreach (CalculationFrame frame in drvGroup.FrameList)
                {

                    FrameSource.Add(new PanelInputItem { Id = index++, Key = frame.Name, Label = frame.Name, Data = frame });
                }
            }
            FrameSelectedItem = null;
            if (FrameSource.Any())
            {
                FrameSelectedItem = FrameSource[0];
            }
        }

        /// <summary>
        /// Fills both grids with one row per frame variable before any request is sent. The read
        /// rows carry only name, address, length and type until StartSendingModbusRequests replaces
        /// them with decoded values. A null frame leaves both grids and VariablesToRead empty.
        /// </summary>
        public void LoadVariablesToRead(CalculationFrame drvFrame)
        {
            //Initialize Variables Fields
            ClearRequestData();
            VariablesToRead = string.Empty;
            WriteDataSource.Clear();
            ReadDataSource.Clear();

            if (drvFrame == null)
            {
                return;
            }

            VariablesToRead = drvFrame.VarsStr;
            // The request manager is built here only to get the frame's variable array for the
            // current protocol and address type; nothing is sent.
            var mbsRequest = new ModbusRequestManager(GetRequestProcotolFromSelection(SelectedTab), drvFrame, _drvAddrType);
            foreach (DriverVar frVar in mbsRequest.FrameVariablesArray)
            {
                bool isDigital = false;
                bool alreadyExists = false;

                // Variables of SingleDigital or MultiDigital groups that share an address with an
                // earlier row are skipped. Bits packed into one register therefore produce one
                // row, described by the first variable met. Variables of other group types are
                // never deduplicated.
                if (frVar.GetAncestorGroupNode().GroupType == GroupType.MultiDigital ||
                    frVar.GetAncestorGroupNode().GroupType == GroupType.SingleDigital)
                {
                    isDigital = true;
                    if (ReadDataSource.FirstOrDefault(d => d.Address == frVar.AddressHexGet()) != null)
                    {
                        alreadyExists = true;
                    }
                }

                if (!alreadyExists)
                {
                    ReadDataSource.Add(new RowReadDataViewModel
                    {
                        VariableName = !string.IsNullOrEmpty(frVar.Label) ? frVar.Label : frVar.Name,
                        BitfieldLabel = frVar.DigitalBitfieldLabel,
                        Address = frVar.AddressHexGet(),
                        Length = frVar.GetLengthInWord(),
                        Type = frVar.VarType,
                        IsDigital = isDigital
                    });

                    // Write rows start with HexVal 0 and are added only alongside read rows, so
                    // both grids share length and order. The write paths map write row i to
                    // StartAddress + i. Names starting with digitvar show their bitfield label;
                    // others show their Label.
                    WriteDataSource.Add(new RowWriteDataViewModel
                    {
                        VariableName = !string.IsNullOrEmpty(frVar.Label) ? frVar.Label : frVar.Name,
                        BitfieldLabel = frVar.Name.StartsWith("digitvar") ? frVar.DigitalBitfieldLabel : frVar.Label,
                        Address = frVar.AddressHexGet(),
                        Length = frVar.GetLengthInWord(),
                        Type = frVar.VarType,
                        HexVal = 0.ToString(),
                        IsDigital = isDigital
                    });
                }
            }
        }
        #endregion

        #region Event Methods

        /// <summary>
        /// Only items whose Data is a DriverConfiguration reload the group list; any other item is
        /// ignored.
        /// </summary>
        internal void OnConfigurationSelection(PanelInputItem input)
        {
            if (input.Data != null)
            {
                if (input.Data as DriverConfiguration is DriverConfiguration drvConfig)
                {
                    LoadGroupList(drvConfig);
                }
            }
        }

        /// <summary>
        /// Sets the digital and write flags before loading frames. SingleDigital is a digital read,
        /// MultiDigital a digital write, MultiAnalog, SingleFloat and MultiFloat are analog writes,
        /// and any other type is an analog read. GetModbusRequestParameters uses the same split to
        /// choose FuncW or FuncR.
        /// </summary>
        internal void OnGroupSelection(PanelInputItem input)
        {
            if (input.Data != null)
            {
                if (input.Data as DriverGroup is DriverGroup drvGroup)
                {
                    switch (drvGroup.GroupType)
                    {
                        case GroupType.SingleDigital:
                            IsADigitalGroup = true;
                            IsAWriteTest = false;
                            break;
                        case GroupType.MultiDigital:
                            IsADigitalGroup = true;
                            IsAWriteTest = true;
                            break;
                        case GroupType.MultiAnalog:
                            IsADigitalGroup = false;
                            IsAWriteTest = true;
                            break;
                        case GroupType.SingleFloat:
                        case GroupType.MultiFloat:
                            IsADigitalGroup = false;
                            IsAWriteTest = true;
                            break;
                        default:
                            IsADigitalGroup = false;
                            IsAWriteTest = false;
                            break;
                    }


                    LoadFrameList(drvGroup);
                }
            }
        }

        /// <summary>
        /// Only CalculationFrame data triggers LoadVariablesToRead; other Data values are ignored.
        /// </summary>
        internal void OnFrameSelection(PanelInputItem input)
        {
            if (input.Data != null)
            {
                if (input.Data as CalculationFrame is CalculationFrame drvFrame)
                {
                    LoadVariablesToRead(drvFrame);
                }
            }
        }
        /// <summary>
        /// Runs a complete test synchronously on the caller's thread. It clears the previous run,
        /// builds the manager for the current tab and runs the send loop. When no manager could be
        /// built, it shows _errorMsg or a generic error. IsWorking is true during the run and false
        /// afterwards on both paths.
        /// </summary>
        public void SendModbusRequest()
        {
            ClearRequestData();

            IsWorking = true;

            // A null manager here comes from the RTU tab when its serial settings cannot be built;
            // only the RTU tab discards the manager inside InitializeModbusConnetion.
            ModbusRequestManager mbsRequestManager = InitializeModbusConnetion(SelectedTab);
            if (mbsRequestManager != null)
            {
                RequestData = mbsRequestManager.RequestString;
                StartSendingModbusRequests(mbsRequestManager);
            }
            else
            {
                if(!string.IsNullOrEmpty(_errorMsg))
                {
                    UserMessage.OperationError(_errorMsg);
                }
                else
                {
                    UserMessage.OperationError(DriverEditorWindow.UserMessages.ErrorInternal.Localize());
                }
            }

            IsWorking = false;
        }

        /// <summary>
        /// Starts the Modbus Bridge connection when the bridge tab is selected.
        /// </summary>
        /// <param name="selectedTab">Currently selected test tab</param>
        /// <returns>A boolean value describing the process result</returns>
        internal bool StartModbusBridge(PanelDriverTestTabEnum selectedTab)
        {
            // Every tab other than the bridge tab returns true without doing anything.
            if (selectedTab == PanelDriverTestTabEnum.TabBridge)
            {
                // A new connection object replaces any earlier one on each call, so
                // StopModbusBridge reaches only the latest.
                _uwpBridgeConn = new ConnectionUwpBridgeBase();
                WebAPIStartResponse responseOpen = _uwpBridgeConn.Start(
                    PnlBridgeViewModel.BridgeIpAddress,
                    PnlBridgeViewModel.BridgePassword,
                    (uint)PnlBridgeViewModel.SshServerPort
                );
                // A null response means the start call produced nothing, which gives the connect
                // error. A response whose status is not OK puts its own error text into _errorMsg
                // instead.
                if (responseOpen == null)
                {
                    _errorMsg = "Bridge error: can't connect";
                    return false;
                }
                else if (responseOpen != null ? !(responseOpen.status == Enumerators.START_STATUS.OK) : true)
                {
                    _errorMsg = "Bridge error: " + responseOpen.error;
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Stops Modbus forwarder process
        /// </summary>
        internal void StopModbusBridge(PanelDriverTestTabEnum selectedTab)
        {
            if (selectedTab == PanelDriverTestTabEnum.TabBridge)
            {
                // The null-conditional call makes a stop before any start do nothing.
                _uwpBridgeConn?.Stop();
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Sends the same request up to NumberOfRequests times, waiting InterframeRate ms after
        /// each attempt. Every attempt updates the counters and the light. Only the last successful
        /// attempt, or one made after IsWorking was cleared elsewhere, fills ResponseData and the
        /// read grid: with 3 requests, the grid shows the third answer. An empty hex response turns
        /// the light red and leaves the grid unfilled.
        /// </summary>
        private bool StartSendingModbusRequests(ModbusRequestManager mbsRequestManager)
        {
            bool exit = false;


            for (int i = 0; i < NumberOfRequests; i++)
            {
                ExcCodes readExceptCode = 0;
                string readErrorMessage = string.Empty;
                mbsRequestManager.HexResponse = ModbusRequestPerfom(mbsRequestManager, out readExceptCode, out readErrorMessage);
                // An error message turns the light red, but a non-empty response below switches it
                // back to green within the same attempt.
                if (!string.IsNullOrEmpty(readErrorMessage))
                {
                    TrafficLight = (Brush)new BrushConverter().ConvertFrom("Red");
                }

                UpdateRequestCounters(readExceptCode);

                if (mbsRequestManager.HexResponse != "")
                {
                    TrafficLight = (Brush)new BrushConverter().ConvertFrom("Green");
                    // IsWorking is cleared here, which also makes the check further down end the
                    // loop after the grid is filled.
                    if (i + 1 >= NumberOfRequests || !IsWorking)
                    {
                        //fill grid content
                        IsWorking = false;
                        ResponseData = mbsRequestManager.ResponseString;
                        foreach (DriverVar drvVar in mbsRequestManager.FrameVariablesArray)
                        {
                            bool alreadyExists = false;
                            // Same per-address deduplication as in LoadVariablesToRead.
                            // ClearRequestData emptied the read grid before the loop, so decoded
                            // rows replace the placeholder rows.
                            if (drvVar.GetAncestorGroupNode().GroupType == GroupType.MultiDigital ||
                                    drvVar.GetAncestorGroupNode().GroupType == GroupType.SingleDigital)
                            {
                                if (ReadDataSource.FirstOrDefault(d => d.Address == drvVar.AddressHexGet()) != null)
                                {
                                    alreadyExists = true;
                                }
                            }

                            if (!alreadyExists)
                            {
                                // Rows are decoded from the raw hex response, measuring each
                                // variable's offset from the frame's start address.
                                ReadDataSource.Add(GetRowDataFromBuffer(drvVar, mbsRequestManager.HexResponse, mbsRequestManager.FrameData.StartAddress));
                            }

                        }
                    }
                }
                else
                {
                    TrafficLight = (Brush)new BrushConverter().ConvertFrom("Red");
                }

                if (IsWorking == false)
                {
                    break;
                }

                // Also runs after the final attempt when IsWorking is still true, for example
                // after a failed last attempt.
                Thread.Sleep(InterframeRate); //Interframe Time before new request
            }

            return !exit;

        }

        /// <summary>
        /// Builds the request manager for the selected frame and attaches the request from
        /// GetModbusRequestParameters, so a frame must be selected. Only the RTU tab gets a serial
        /// port here, and a null port discards the manager. TCP connections are opened later, once
        /// per attempt, by the Perform methods.
        /// </summary>
        private ModbusRequestManager InitializeModbusConnetion(PanelDriverTestTabEnum selectedTab)
        {
            var mbsRequestManager = new ModbusRequestManager(
                GetRequestProcotolFromSelection(SelectedTab),
                FrameSelectedItem.Data as CalculationFrame, _drvAddrType)
                .SetModbusRequest(GetModbusRequestParameters());
            if (selectedTab == PanelDriverTestTabEnum.TabRtu)
            {
                mbsRequestManager.SerialPort = GetRTUConfigurationParameters();
                if (mbsRequestManager.SerialPort == null)
                {
                    mbsRequestManager = null;
                }
            }

            return mbsRequestManager;

        }

        /// <summary>
        /// TCP, UWP and bridge tabs use TCP framing; every other tab uses RTU. The switch reads the
        /// SelectedTab property.
        /// </summary>
        private ModbusRequestManager.RequestProtocol GetRequestProcotolFromSelection(PanelDriverTestTabEnum selectedTab)
        {
            ModbusRequestManager.RequestProtocol mbsRtuOrTcp;
            switch (SelectedTab)
            {
                case PanelDriverTestTabEnum.TabTcp:
                case PanelDriverTestTabEnum.TabUwp:
                case PanelDriverTestTabEnum.TabBridge:
                    mbsRtuOrTcp = ModbusRequestManager.RequestProtocol.TCP;
                    break;
                default:
                    mbsRtuOrTcp = ModbusRequestManager.RequestProtocol.RTU;
                    break;
            }

            return mbsRtuOrTcp;
        }

        /// <summary>
        /// Dispatches one attempt to the transport of the current tab. It then converts the
        /// returned registers into hex via GetHexRequest, stores the result on the manager and
        /// returns it.
        /// </summary>
        private string ModbusRequestPerfom(ModbusRequestManager mbsRequestManager, out ExcCodes exceptCode, out string errorMessage)
        {
            ushort[] registersArray = null;
            errorMessage = string.Empty;
            exceptCode = 0;

            switch (SelectedTab)
            {
                case PanelDriverTestTabEnum.TabRtu:
                    registersArray = PerformRtuModbusRequest(mbsRequestManager, out exceptCode, out errorMessage);
                    break;

                case PanelDriverTestTabEnum.TabTcp:
                    registersArray = PerformTcpModbusRequest(mbsRequestManager, out exceptCode, out errorMessage, IpAddress, IpPort);
                    break;

                case PanelDriverTestTabEnum.TabUwp:
                    // The UWP tab goes through the gateway at the address and port configured on
                    // this panel.
                    registersArray = PerformBridgeModbusRequest(mbsRequestManager, out exceptCode, out errorMessage, GatewayIpAddress, GatewayIpPort);
                    break;

                case PanelDriverTestTabEnum.TabBridge:
                    // On the bridge tab, the bridge type key picks the path. RTU goes through the
                    // gateway at the bridge address on fixed port 503; TCP talks directly to the
                    // bridge panel's IP and port. Any other key leaves registersArray null.
                    switch (PnlBridgeViewModel.BridgeTypeSelectedItem.Key)
                    {
                        case "RTU":
                            registersArray = PerformBridgeModbusRequest(mbsRequestManager, out exceptCode, out errorMessage,
                                PnlBridgeViewModel.BridgeIpAddress, 503);
                            break;
                        case "TCP":
                            registersArray = PerformTcpModbusRequest(mbsRequestManager, out exceptCode, out errorMessage,
                                PnlBridgeViewModel.IpAddress, PnlBridgeViewModel.IpPort);
                            break;
                    }
                    break;
            }

            mbsRequestManager.HexResponse = GetHexRequest(registersArray);
            return mbsRequestManager.HexResponse;
        }

        /// <summary>
        /// Executes one RTU transaction on the manager's serial port. Write function codes write
        /// the write grid and then read the same range back, so the read grid shows what the device
        /// holds after the write. Any other code is treated as a read. The returned exception code
        /// and message are those of the last call made.
        /// </summary>
        private ushort[] PerformRtuModbusRequest(ModbusRequestManager mbsRequestManager, out ExcCodes exceptCode, out string errorMessage)
        {
            ushort[] registersArray = null;
            errorMessage = string.Empty;
            exceptCode = 0;
            bool result;

            switch (mbsRequestManager.Request.FunctionCode)
            {
                case (int)WriteFunction.WriteSingleRegister:
                case (int)WriteFunction.WriteSingleCoil:
                case (int)WriteFunction.WriteMultipleRegisters:
                case (int)WriteFunction.WriteMultipleCoils:

                    result = true;
                    // Code 6 writes one register per grid row at StartAddress + i, so row 0 goes
                    // to the start address and row 2 to start + 2. result stays true only if every
                    // write succeeds, while exceptCode and errorMessage keep the outcome of the
                    // last write.
                    if (mbsRequestManager.Request.FunctionCode == 6)
                    {
                        //Write Single Register 1 by 1

                        for (int i = 0; i < WriteDataSource.Count; i++)
                        {
                            ushort[] writeArray = GetRegisterRequest(WriteDataSource.ElementAt(i).HexVal);
                            result &= WriteRegistersRtu(mbsRequestManager.SerialPort,
                                                        mbsRequestManager.Request.SlaveAddress,
                                                        Convert.ToUInt16(mbsRequestManager.Request.StartAddress + i),
                                                        writeArray,
                                                        (WriteFunction)mbsRequestManager.Request.FunctionCode,
                                                        out exceptCode, out errorMessage);
                        }

                    }
                    else
                    {
                        //Write All Registers at once

                        string writeHexValues = string.Empty;
                        // Other write codes concatenate every row's hex text in grid order, so
                        // rows 0001 and 00FF give 000100FF, and send it in one call at the start
                        // address.
                        for (int i = 0; i < WriteDataSource.Count; i++)
                        {
                            writeHexValues += WriteDataSource.ElementAt(i).HexVal;
                        }

                        ushort[] writeArray = GetRegisterRequest(writeHexValues);
                        result = WriteRegistersRtu(mbsRequestManager.SerialPort,
                                                   mbsRequestManager.Request.SlaveAddress,
                                                   mbsRequestManager.Request.StartAddress,
                                                   writeArray,
                                                   (WriteFunction)mbsRequestManager.Request.FunctionCode,
                                                   out exceptCode, out errorMessage);
                    }

                    //Read After Write
                    if (result)
                    {
                        // The read-back uses ReadCoils after coil writes (codes 5 and 15) and
                        // ReadHoldingRegisters otherwise, over the request's original range. A
                        // failed write skips the read and leaves registersArray null.
                        ReadFunction newFunction = ReadFunction.ReadHoldingRegisters;

                        if (mbsRequestManager.Request.FunctionCode == 5 || mbsRequestManager.Request.FunctionCode == 15)
                        {
                            newFunction = ReadFunction.ReadCoils;
                        }

                        registersArray = ReadRegistersRtu(mbsRequestManager.SerialPort, mbsRequestManager.Request.SlaveAddress,
                                                      mbsRequestManager.Request.StartAddress,
                                                      mbsRequestManager.Request.RegistersNumber,
                                                      newFunction,
                                                      out exceptCode, out errorMessage);
                    }
                    break;

                default:
                    // Read codes, including those GetModbusRequestParameters mapped from scattered
                    // reads, are cast straight to ReadFunction.
                    registersArray = ReadRegistersRtu(mbsRequestManager.SerialPort, mbsRequestManager.Request.SlaveAddress,
                                                      mbsRequestManager.Request.StartAddress,
                                                      mbsRequestManager.Request.RegistersNumber,
                                                      (ReadFunction)mbsRequestManager.Request.FunctionCode,
                                                      out exceptCode, out errorMessage);
                    break;

            }

            return registersArray;
        }

        /// <summary>
        /// Same write-then-read and plain-read logic as the RTU path, but over TCP to a gateway
        /// that first receives the serial settings. Every data request uses unit id 249 instead of
        /// the device address; the device address travels inside the configuration write. A failed
        /// configuration is recorded as no response. The connection is opened and closed within
        /// each attempt.
        /// </summary>
        private ushort[] PerformBridgeModbusRequest(ModbusRequestManager mbsRequestManager, out ExcCodes exceptCode, out string errorMessage, string ipAddress, int ipPort)
        {
            ushort[] registersArray = null;
            errorMessage = string.Empty;
            exceptCode = 0;

            // The assignment also stores the client on the manager, where the write and read calls
            // take it from; the using block disposes it at the end of the attempt.
            using (TcpClient tcpClient = mbsRequestManager.TcpClient = GetTCPConfigurationParameters(ipAddress, ipPort))
            {
                // GetRTUConfigurationParameters only supplies the serial values copied into the
                // configuration registers. A null result or a missing TCP client makes the
                // configuration step return false.
                if (SendGatewayConfigurationRequest(mbsRequestManager, GetRTUConfigurationParameters()))
                {
                    // Pauses InterframeRate ms between the configuration write and the first
                    // relayed request.
                    Thread.Sleep(InterframeRate);
                    bool result;

                    switch (mbsRequestManager.Request.FunctionCode)
                    {
                        case (int)WriteFunction.WriteSingleRegister:
                        case (int)WriteFunction.WriteSingleCoil:
                        case (int)WriteFunction.WriteMultipleRegisters:
                        case (int)WriteFunction.WriteMultipleCoils:

                            result = true;
                            if (mbsRequestManager.Request.FunctionCode == 6) //Write Single Register 1 by 1
                            {
                                for (int i = 0; i < WriteDataSource.Count; i++)
                                {
                                    ushort[] writeArray = GetRegisterRequest(WriteDataSource.ElementAt(i).HexVal);
                                    result &= WriteRegistersTcp(mbsRequestManager.TcpClient, GATEWAY_REQ_ADDR,
                                                                Convert.ToUInt16(mbsRequestManager.Request.StartAddress + i),
                                                                writeArray,
                                                                (WriteFunction)mbsRequestManager.Request.FunctionCode,
                                                                out exceptCode, out errorMessage);
                                }
                            }
                            else //Write All Registers at once
                            {
                                string writeHexValues = string.Empty;
                                for (int i = 0; i < WriteDataSource.Count; i++)
                                {
                                    writeHexValues += WriteDataSource.ElementAt(i).HexVal;
                                }

                                ushort[] writeArray = GetRegisterRequest(writeHexValues);
                                result = WriteRegistersTcp(mbsRequestManager.TcpClient, GATEWAY_REQ_ADDR,
                                                           mbsRequestManager.Request.StartAddress,
                                                           writeArray,
                                                           (WriteFunction)mbsRequestManager.Request.FunctionCode,
                                                           out exceptCode, out errorMessage);
                            }

                            //Read After Write
                            if (result)
                            {
                                ReadFunction newFunction = ReadFunction.ReadHoldingRegisters;

                                if (mbsRequestManager.Request.FunctionCode == 5 || mbsRequestManager.Request.FunctionCode == 15)
                                {
                                    newFunction = ReadFunction.ReadCoils;
                                }

                                registersArray = ReadRegistersTcp(mbsRequestManager.TcpClient, GATEWAY_REQ_ADDR,
                                                              mbsRequestManager.Request.StartAddress,
                                                              mbsRequestManager.Request.RegistersNumber,
                                                              newFunction,
                                                              out exceptCode, out errorMessage);
                            }
                            break;

                        default:
                            registersArray = ReadRegistersTcp(mbsRequestManager.TcpClient, GATEWAY_REQ_ADDR,
                                                              mbsRequestManager.Request.StartAddress,
                                                              mbsRequestManager.Request.RegistersNumber,
                                                              (ReadFunction)mbsRequestManager.Request.FunctionCode,
                                                              out exceptCode, out errorMessage);
                            break;
                    }
                }
                else
                {
                    // NoResponse is what UpdateRequestCounters counts as a timeout error.
                    exceptCode = ExcCodes.NoResponse;
                }

                // Closed explicitly and then disposed again by the using block. The client is null
                // when connecting failed, hence the null-conditional call.
                mbsRequestManager.TcpClient?.Close();
            }

            return registersArray;
        }

        /// <summary>
        /// Direct Modbus TCP transaction that uses the device's slave address as unit id, with the
        /// same write and read-back handling as the RTU path. The client is created per attempt, so
        /// repeated requests reconnect every time. When connecting fails, the write and read calls
        /// receive a null client.
        /// </summary>
        private ushort[] PerformTcpModbusRequest(ModbusRequestManager mbsRequestManager, out ExcCodes exceptCode, out string errorMessage, string ipAddress, int ipPort)
        {
            ushort[] registersArray = null;
            errorMessage = string.Empty;
            exceptCode = 0;

            using (TcpClient tcpClient = mbsRequestManager.TcpClient = GetTCPConfigurationParameters(ipAddress, ipPort))
            {
                bool result;

                switch (mbsRequestManager.Request.FunctionCode)
                {
                    case (int)WriteFunction.WriteSingleRegister:
                    case (int)WriteFunction.WriteSingleCoil:
                    case (int)WriteFunction.WriteMultipleRegisters:
                    case (int)WriteFunction.WriteMultipleCoils:

                        result = true;
                        if (mbsRequestManager.Request.FunctionCode == 6)
                        {
                            for (int i = 0; i < WriteDataSource.Count; i++)
                            {
                                ushort[] writeArray = GetRegisterRequest(WriteDataSource.ElementAt(i).HexVal);
                                result &= WriteRegistersTcp(mbsRequestManager.TcpClient,
                                                            mbsRequestManager.Request.SlaveAddress,
                                                            Convert.ToUInt16(mbsRequestManager.Request.StartAddress + i),
                                                            writeArray,
                                                            (WriteFunction)mbsRequestManager.Request.FunctionCode,
                                                            out exceptCode, out errorMessage);
                            }
                        }
                        else
                        {
                            string writeHexValues = string.Empty;
                            for (int i = 0; i < WriteDataSource.Count; i++)
                            {
                                writeHexValues += WriteDataSource.ElementAt(i).HexVal;
                            }

                            ushort[] writeArray = GetRegisterRequest(writeHexValues);
                            result = WriteRegistersTcp(mbsRequestManager.TcpClient,
                                                       mbsRequestManager.Request.SlaveAddress,
                                                       mbsRequestManager.Request.StartAddress,
                                                       writeArray,
                                                       (WriteFunction)mbsRequestManager.Request.FunctionCode,
                                                       out exceptCode, out errorMessage);
                        }

                        if (result)
                        {
                            ReadFunction newFunction = ReadFunction.ReadHoldingRegisters;

                            if (mbsRequestManager.Request.FunctionCode == 5 || mbsRequestManager.Request.FunctionCode == 15)
                            {
                                newFunction = ReadFunction.ReadCoils;
                            }

                            registersArray = ReadRegistersTcp(mbsRequestManager.TcpClient,
                                                          mbsRequestManager.Request.SlaveAddress,
                                                          mbsRequestManager.Request.StartAddress,
                                                          mbsRequestManager.Request.RegistersNumber,
                                                          newFunction,
                                                          out exceptCode, out errorMessage);
                        }
                        break;

                    default:
                        registersArray = ReadRegistersTcp(mbsRequestManager.TcpClient,
                                                          mbsRequestManager.Request.SlaveAddress,
                                                          mbsRequestManager.Request.StartAddress,
                                                          mbsRequestManager.Request.RegistersNumber,
                                                          (ReadFunction)mbsRequestManager.Request.FunctionCode,
                                                          out exceptCode, out errorMessage);
                        break;
                }

                //Close connection
                mbsRequestManager.TcpClient?.Close();
            }

            return registersArray;
        }

        /// <summary>
        /// Writes seven holding registers, starting at register 0, to unit 248: slave address,
        /// gateway baud code, data bits, parity, stop bits, read timeout and gateway COM id. It
        /// returns false without sending when the request, TCP client or serial settings are
        /// missing. A reply other than NoException adds to ErrorsOther and shows the gateway
        /// timeout message with the error text.
        /// </summary>
        private bool SendGatewayConfigurationRequest(ModbusRequestManager reqManager, SerialPort serialPort)
        {
            if (reqManager == null || reqManager.Request == null || reqManager.TcpClient == null || serialPort == null)
            {
                return false;
            }

            // The gateway COM id comes from this panel's list (1 or 2) or, on the bridge tab, from
            // the bridge panel's COM selection.
            int gwRtuPort = GatewayComPortSelectedItem.Id;
            if (SelectedTab == PanelDriverTestTabEnum.TabBridge)
            {
                gwRtuPort = PnlBridgeViewModel.BridgeComPortSelectedItem.Id;
            }

            // Enum values go out as their numbers: System.IO.Ports gives Parity None 0, Odd 1,
            // Even 2 and StopBits One 1, Two 2, OnePointFive 3. The read timeout is
            // CommunicationTimeOut plus 100, so 600 for the default.
            ushort[] confRequest = { reqManager.Request.SlaveAddress,
                                     (ushort)GetGatwayBaudrateEnum(serialPort.BaudRate),
                                     (ushort)serialPort.DataBits,
                                     (ushort)serialPort.Parity,
                                     (ushort)serialPort.StopBits,
                                     (ushort)serialPort.ReadTimeout,
                                     (ushort)(gwRtuPort)
                                   };
            ExcCodes exceptCode = default;
            string errorMessage = default;

            //Gateway configuration process
            WriteRegistersTcp(reqManager.TcpClient, GATEWAY_CFG_ADDR, 0, confRequest, WriteFunction.WriteMultipleRegisters, out exceptCode, out errorMessage);
            if (exceptCode != ExcCodes.NoException)
            {
                ErrorsOther++;
                UserMessage.OperationError(DriverEditorWindow.UserMessages.TestGatewayTimeout.Localize() + " \n" + errorMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Connects inside the constructor, so a failure throws here. The catch turns it into a red
        /// light, one more ErrorsOther and a user message, and null is returned. Send and receive
        /// time out after 500 ms whatever CommunicationTimeOut is. NoDelay turns off Nagle batching
        /// so short Modbus frames go out at once.
        /// </summary>
        private TcpClient GetTCPConfigurationParameters(string address, int port)
        {
            TcpClient tcpClient = null;
            try
            {
                tcpClient = new TcpClient(address, port)
                {
                    SendTimeout = 500,
                    ReceiveTimeout = 500,
                    NoDelay = true
                };
            }
            catch (Exception ex)
            {
                TrafficLight = (Brush)new BrushConverter().ConvertFrom("Red");
                ErrorsOther++;
                UserMessage.OperationError(ex.Message);
            }

            return tcpClient;
        }

        /// <summary>
        /// Derives the request from the selected frame and its parent group: slave address from the
        /// address selection, function code 3 unless overridden, and the frame's start address and
        /// length. The group's first variable decides the function code, FuncW for write-type
        /// groups and FuncR for the rest, matching OnGroupSelection. It requires a selected address
        /// and a frame whose parent is a DriverGroup with at least one variable.
        /// </summary>
        private ModbusRequest GetModbusRequestParameters()
        {
            var request = new ModbusRequest
            {
                SlaveAddress = (byte)AddressSelectedItem.Id,
                FunctionCode = 3,
                ResponseTimeout = CommunicationTimeOut
            };

            switch (((DriverGroup)((CalculationFrame)FrameSelectedItem.Data).Parent).GroupType)
            {
                case GroupType.SingleFloat:
                case GroupType.MultiFloat:
                case GroupType.MultiAnalog:
                case GroupType.MultiDigital:
                    if (FrameSelectedItem != null)
                    {
                        request.FunctionCode = (int)((DriverGroup)((CalculationFrame)FrameSelectedItem.Data).Parent).VarList[0].FuncW;
                        request.StartAddress = (ushort)((CalculationFrame)FrameSelectedItem.Data).StartAddress;
                        request.RegistersNumber = (ushort)((CalculationFrame)FrameSelectedItem.Data).Length;

                        // A scattered write code is sent as 16, the standard
                        // write-multiple-registers function.
                        if (request.FunctionCode == (int)WriteFunction.Scattered)
                        {
                            request.FunctionCode = 16;
                        }
                    }
                    break;

                default:
                    if (FrameSelectedItem != null)
                    {
                        request.FunctionCode = (int)((DriverGroup)((CalculationFrame)FrameSelectedItem.Data).Parent).VarList[0].FuncR;
                        request.StartAddress = (ushort)((CalculationFrame)FrameSelectedItem.Data).StartAddress;
                        request.RegistersNumber = (ushort)((CalculationFrame)FrameSelectedItem.Data).Length;

                        // A scattered read code is sent as 3, the standard read-holding-registers
                        // function.
                        if (request.FunctionCode == (int)ReadFunction.Scattered)
                        {
                            request.FunctionCode = 3;
                        }
                    }
                    break;
            }


            return request;
        }

        /// <summary>
        /// Builds a SerialPort object, not opened here, from the combo selections, or from the
        /// bridge panel on the bridge tab. It returns null when baud rate, data bits or stop bits
        /// are unselected, or when a parse or a missing selection throws, for example a non-numeric
        /// baud label. Read and write timeouts are CommunicationTimeOut plus 100 ms.
        /// </summary>
        private SerialPort GetRTUConfigurationParameters()
        {

            if (BaudRateSelectedItem == null || DataBitsSelectedItem == null || StopBitsSelectedItem == null)
            {
                return null;
            }
            // Fallback name used when no COM port is selected, as happens when GetPortNames
            // reported no ports in InitPanelData.
            string portName = "Com3";
            if (ComPortSelectedItem != null)
            {
                portName = ComPortSelectedItem.Label;
            }

            try
            {
                if (SelectedTab == PanelDriverTestTabEnum.TabBridge)
                {
                    return new SerialPort
                    {
                        PortName = PnlBridgeViewModel.BridgeComPortSelectedItem?.Label,
                        BaudRate = int.Parse(PnlBridgeViewModel.BaudRateSelectedItem.Label),
                        DataBits = int.Parse(PnlBridgeViewModel.DataBitsSelectedItem.Label),
                        Parity = GetSerialParity(PnlBridgeViewModel.ParitySelectedItem.Key),
                        StopBits = GetStopBitsParity(PnlBridgeViewModel.StopBitsSelectedItem.Label),
                        ReadTimeout = CommunicationTimeOut + 100,
                        WriteTimeout = CommunicationTimeOut + 100
                    };
                }
                else
                {
                    return new SerialPort
                    {
                        PortName = portName,
                        BaudRate = int.Parse(BaudRateSelectedItem.Label),
                        DataBits = int.Parse(DataBitsSelectedItem.Label),
                        Parity = GetSerialParity(ParitySelectedItem.Key),
                        StopBits = GetStopBitsParity(StopBitsSelectedItem.Label),
                        ReadTimeout = CommunicationTimeOut + 100,
                        WriteTimeout = CommunicationTimeOut + 100
                    };
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Maps the parity key letters N, E and O; unknown keys, null included, give Parity.None.
        /// </summary>
        private Parity GetSerialParity(string parityStr)
        {
            switch (parityStr)
            {
                case "N":
                    return Parity.None;
                case "E":
                    return Parity.Even;
                case "O":
                    return Parity.Odd;
                default:
                    return Parity.None;
            }
        }

        /// <summary>
        /// Maps the stop-bit labels 1, 1.5 and 2; any other text gives StopBits.One.
        /// </summary>
        private StopBits GetStopBitsParity(string stopBitStr)
        {
            switch (stopBitStr)
            {
                case "1":
                    return StopBits.One;
                case "1.5":
                    return StopBits.OnePointFive;
                case "2":
                    return StopBits.Two;
                default:
                    return StopBits.One;
            }
        }

        /// <summary>
        /// Translates a baud rate into the gateway's enum through its decimal text. Rates not
        /// listed, such as 14400, fall back to the 9600 entry.
        /// </summary>
        private GatewayBaudrate GetGatwayBaudrateEnum(int baudRate)
        {
            switch (baudRate.ToString())
            {
                case "110":
                    return GatewayBaudrate.BPS_110;
                case "150":
                    return GatewayBaudrate.BPS_150;
                case "300":
                    return GatewayBaudrate.BPS_300;
                case "600":
                    return GatewayBaudrate.BPS_600;
                case "1200":
                    return GatewayBaudrate.BPS_1200;
                case "2400":
                    return GatewayBaudrate.BPS_2400;
                case "4800":
                    return GatewayBaudrate.BPS_4800;
                case "9600":
                    return GatewayBaudrate.BPS_9600;
                case "19200":
                    return GatewayBaudrate.BPS_19200;
                case "38400":
                    return GatewayBaudrate.BPS_38400;
                case "57600":
                    return GatewayBaudrate.BPS_57600;
                case "115200":
                    return GatewayBaudrate.BPS_115200;
                case "256000":
                    return GatewayBaudrate.BPS_256000;
                default:
                    return GatewayBaudrate.BPS_9600;
            }
        }

        /// <summary>
        /// Zeroes the error counters and the attempt count. NumberOfRequests is a user setting and
        /// is kept.
        /// </summary>
        private void ResetRequestCounters()
        {
            ErrorsTimeout = 0;
            ErrorsAddress = 0;
            ErrorsData = 0;
            ErrorsCrc = 0;
            ErrorsOther = 0;
            NumberOfReads = 0;
        }

        /// <summary>
        /// Counts every attempt in NumberOfReads, then files the exception code under one error
        /// counter: address, data, timeout for NoResponse, or CRC. NoException adds nothing, and
        /// IllegalFunction or any unlisted code goes to ErrorsOther.
        /// </summary>
        private void UpdateRequestCounters(ExcCodes exceptCode)
        {
            this.NumberOfReads++;
            switch (exceptCode)
            {
                case ExcCodes.InvalidSlaveAddress:
                    ErrorsAddress++;
                    break;

                case ExcCodes.IllegalDataValue:
                    ErrorsData++;
                    break;

                case ExcCodes.NoResponse:
                    ErrorsTimeout++;
                    break;

                case ExcCodes.ErroneousCRC:
                    ErrorsCrc++;
                    break;

                case ExcCodes.NoException:
                    break;

                case ExcCodes.IllegalFunction:
                default:
                    ErrorsOther++;
                    break;
            }
        }

        /// <summary>
        /// Cuts one variable's hex out of the response, reorders its words and applies the
        /// variable's swap flags to a second copy. It fills a grid row with hex, decimal and binary
        /// forms of both. The offset is the address distance times the address size times two hex
        /// characters per byte: with an address size of 2, a variable 5 addresses past the start
        /// begins at character 20. A slice outside the buffer leaves the values empty.
        /// </summary>
        private RowReadDataViewModel GetRowDataFromBuffer(DriverVar drvVar, string dataBuffer, int frameStartAddr)
        {
            var newRow = new RowReadDataViewModel();

            int initPosition = (drvVar.Address - frameStartAddr) * (int)_drvAddrType * 2; // 2 Hex for each Byte
            string hexString = string.Empty;
            try
            {
                hexString = dataBuffer.Substring(initPosition, drvVar.LengthInByte * 2);
            }
            catch (Exception)
            {

            }

            // Runs before any swapping, so the swap flags act on the word-reordered value.
            hexString = HexStringLswToMsw(hexString, drvVar.LengthInByte);

            List<string> swapTypes = new List<string>();
            string hexStringSwap = "";
            // Bits 0x01, 0x02 and 0x04 are checked against the 16-, 32- and 64-bit SwapTypeBit
            // values and applied cumulatively in that order. For example, 16 then 32 turns
            // AABBCCDD into BBAADDCC and then DDCCBBAA, and Swap shows 16-32. With no flags,
            // hexStringSwap stays empty and the swap columns stay blank.
            if (drvVar.SwapComb > 0)
            {
                hexStringSwap = hexString;
                if (((int)drvVar.SwapComb & 0x01) == (int)SwapTypeBit.Swapped16)
                {
                    swapTypes.Add("16");
                    hexStringSwap = SwapHexString(hexStringSwap, SwapTypeBit.Swapped16);
                }

                if (((int)drvVar.SwapComb & 0x02) == (int)SwapTypeBit.Swapped32)
                {
                    swapTypes.Add("32");
                    hexStringSwap = SwapHexString(hexStringSwap, SwapTypeBit.Swapped32);
                }

                if (((int)drvVar.SwapComb & 0x04) == (int)SwapTypeBit.Swapped64)
                {
                    swapTypes.Add("64");
                    hexStringSwap = SwapHexString(hexStringSwap, SwapTypeBit.Swapped64);
                }
            }

            string readDecVal = HexStringGetDecimal(hexString, drvVar.VarType);
            string readSwapDecVal = HexStringGetDecimal(hexStringSwap, drvVar.VarType);

            newRow.VariableName = drvVar.Label;
            newRow.Length = drvVar.GetLengthInWord();
            newRow.Address = drvVar.AddressHexGet();
            newRow.Type = drvVar.VarType;
            newRow.Swap = string.Join("-", swapTypes);
            newRow.HexVal = hexString;
            newRow.HewSwapVal = hexStringSwap;

            // The decimal and binary columns are set only when decoding produced text; types
            // HexStringGetDecimal does not handle leave them empty.
            newRow.DecVal = "";
            newRow.DecSwapVal = "";
            if (!string.IsNullOrEmpty(readDecVal))
            {
                newRow.DecVal = readDecVal;
                newRow.BinaryVal = HexStringToBinaryString(hexString);
            }

            if (!string.IsNullOrEmpty(readSwapDecVal))
            {
                newRow.DecSwapVal = readSwapDecVal;
                newRow.BinarySwapVal = HexStringToBinaryString(hexStringSwap);
            }

            newRow.IsDigital = drvVar.GetAncestorGroupNode().GroupType == GroupType.MultiDigital
                                || drvVar.GetAncestorGroupNode().GroupType == GroupType.SingleDigital;
            newRow.BitfieldLabel = drvVar.DigitalBitfieldLabel;

            return newRow;
        }

        /// <summary>
        /// Performs the translation from HEX value to binary format
        /// Note: the translation is made based in little endian from
        /// given HexString, e.g: 0xF001 --> 0001 0000 0000 1111
        /// 16 | 0
        /// </summary>
        /// <param name="hexstring">hexstring to be converetd</param>
        /// <returns></returns>
        private string HexStringToBinaryString(string hexstring)
        {
            // Each hex digit becomes four binary digits followed by a space, in string order: F001
            // gives "1111 0000 0000 0001 ". A character that is not a hex digit throws.
            return string.Join(string.Empty,
                               hexstring
                               .Select(c => (Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2)).PadLeft(4, '0') + " ")
                               .ToArray());
        }
        /// <summary>
        /// Reads the whole hex text as one number of the variable's type. Signed types use two's
        /// complement, so Int16 FFFF gives -1 and Int32 FFFFFFFE gives -2. Empty input gives an
        /// empty string, and so does any type not listed.
        /// </summary>
        private string HexStringGetDecimal(string hexValue, VARTYPE varType)
        {
            if (string.IsNullOrEmpty(hexValue))
            {
                return string.Empty;
            }

            switch (varType)
            {
                case VARTYPE.UInt16:
                    return Convert.ToUInt16(hexValue, 16).ToString();

                case VARTYPE.Int16:
                    return Convert.ToInt16(hexValue, 16).ToString();

                case VARTYPE.UInt32:
                    return Convert.ToUInt32(hexValue, 16).ToString();

                case VARTYPE.Int32:
                    return Convert.ToInt32(hexValue, 16).ToString();

                case VARTYPE.UInt64:
                case VARTYPE.Timestamp:
                    return Convert.ToUInt64(hexValue, 16).ToString();

                case VARTYPE.Int64:
                    return Convert.ToInt64(hexValue, 16).ToString();

                case VARTYPE.Float:
                    // The parsed bits are reinterpreted as an IEEE 754 single, so 3F800000 gives
                    // 1. The invariant culture keeps a dot as the decimal separator.
                    return BitConverter.ToSingle(BitConverter.GetBytes(uint.Parse(hexValue, System.Globalization.NumberStyles.AllowHexSpecifier)), 0)
                                          .ToString(System.Globalization.CultureInfo.InvariantCulture);

                case VARTYPE.Char:
                    // The text is split into two-digit pieces, each turned into one character, so
                    // 4142 gives AB. An odd digit count leaves a one-digit last piece.
                    char[] asciiChars = hexValue.ToCharArray();
                    string[] hexArray = new string[(asciiChars.Length + 1) / 2];

                    for (var i = 0; i < asciiChars.Length; i = i + 1)
                    {
                        hexArray[i / 2] += asciiChars[i];
                    }

                    return hexArray.Aggregate(string.Empty, (current, hex) => current + (char)Convert.ToInt32(hex, 16));

                case VARTYPE.UChar:
                case VARTYPE.UInt8:
                    // Byte types first take one byte of the 16-bit text through HexStringByteType.
                    // From 12AB, UChar and Char2 read AB while UInt8 and Int8 read 12. An Int8
                    // byte of FF gives -1.
                    hexValue = HexStringByteType(hexValue, varType);
                    return Convert.ToByte(hexValue, 16).ToString();

                case VARTYPE.Char2:
                case VARTYPE.Int8:
                    hexValue = HexStringByteType(hexValue, varType);
                    return Convert.ToSByte(hexValue, 16).ToString();

                case VARTYPE.Double:
                    // Same reinterpretation for 64 bits: 3FF0000000000000 gives 1.
                    return BitConverter.ToDouble(BitConverter.GetBytes(ulong.Parse(hexValue, System.Globalization.NumberStyles.AllowHexSpecifier)), 0)
                                          .ToString(System.Globalization.CultureInfo.InvariantCulture);

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Picks the low byte, from the third character on, for UChar and Char2, and the high byte,
        /// the first two characters, for UInt8 and Int8. Other types, and any Substring failure,
        /// return the text unchanged.
        /// </summary>
        private string HexStringByteType(string hexValue, VARTYPE varType)
        {
            try
            {
                switch (varType)
                {
                    case VARTYPE.UChar:
                    case VARTYPE.Char2:
                        //Low Byte
                        hexValue = hexValue.Substring(2);
                        break;

                    case VARTYPE.UInt8:
                    case VARTYPE.Int8:
                        //High Byte
                        hexValue = hexValue.Substring(0, 2);
                        break;
                }
            }
            catch (Exception)
            {
            }

            return hexValue;
        }

        /// <summary>
        /// Put the lsw first and msw later, according the byte organization
        /// Very important for Modbus
        /// </summary>
        /// <param name="hexValue"></param>
        /// <param name="lengthInByte"></param>
        /// <returns></returns>
        private string HexStringLswToMsw(string hexValue, int lengthInByte)
        {
            // Reverses the 16-bit word order of 32- and 64-bit values. Four bytes W1W2 become
            // W2W1. For eight bytes, the 32-bit swap gives W2W1W4W3 and the 64-bit swap then gives
            // W4W3W2W1. Shorter values pass through unchanged.
            string hexLswtoMsw = hexValue;
            if (lengthInByte >= 4)
            {
                hexLswtoMsw = SwapHexString(hexLswtoMsw, SwapTypeBit.Swapped32);
            }
            if (lengthInByte >= 8)
            {
                hexLswtoMsw = SwapHexString(hexLswtoMsw, SwapTypeBit.Swapped64);
            }
            return hexLswtoMsw;
        }

        /// <summary>
        /// Cuts the text into chunks of 2, 4 or 8 hex characters and swaps each neighbouring pair.
        /// Swapped16 turns AABBCCDD into BBAADDCC and Swapped32 into CCDDAABB. Swapped64 changes
        /// only text longer than 8 characters. A short last chunk or an unpaired last chunk stays
        /// in place, and the result is upper-cased.
        /// </summary>
        private string SwapHexString(string hexValue, SwapTypeBit swapType)
        {
            //Define SWAP Type Separator
            int swapInterval = 2;
            switch (swapType)
            {
                case SwapTypeBit.Swapped16:
                    swapInterval = 2;
                    break;

                case SwapTypeBit.Swapped32:
                    swapInterval = 4;
                    break;

                case SwapTypeBit.Swapped64:
                    swapInterval = 8;
                    break;
            }

            //Split String every 'swapInterval' Hex Characters
            var swapArray = new List<String>();
            try
            {
                for (int i = 0; i < hexValue.Length;)
                {
                    if ((i + swapInterval) >= hexValue.Length)
                    {
                        swapArray.Add(hexValue.Substring(i));
                        break;
                    }

                    swapArray.Add(hexValue.Substring(i, swapInterval));
                    i = i + swapInterval;
                }
            }
            catch (Exception)
            {
            }

            //Invert every 2 position of the array
            string[] swapArrayAux = swapArray.ToArray();
            var swapedArray = new string[swapArrayAux.Length];
            for (int i = 0; i < swapArrayAux.Length; i = i + 2)
            {
                // With an odd chunk count, the last chunk has no partner and is copied to its own
                // position.
                if (i >= swapArrayAux.Length - 1)
                {
                    swapedArray[i] = swapArrayAux[i];
                    break;
                }

                swapedArray[i] = swapArrayAux[i + 1];
                swapedArray[i + 1] = swapArrayAux[i];
            }

            return string.Join(string.Empty, swapedArray).ToUpper();
        }

        /// <summary>
        /// Address size of the current driver, cast from its AddressMapSize. GetRowDataFromBuffer
        /// multiplies address distances by it, and every request manager receives it.
        /// </summary>
        private ADDRESS_TYPE _drvAddrType;

        #endregion
        #region Aux Methods
        /// <summary>
        /// Returns the item marked IsChecked, the first item when none is marked, or null for a
        /// null or empty list. SingleOrDefault throws when two or more items are marked.
        /// </summary>
        internal PanelInputItem GetDefaultItem(AsyncObservableCollection<PanelInputItem> comboSource)
        {
            if (comboSource != null && comboSource.Any())
            {
                PanelInputItem item = comboSource.SingleOrDefault(s => s.IsChecked);
                if (item == null)
                {
                    item = comboSource[0];
                }
                return item;
            }
            return null;
        }

        /// <summary>
        /// Turns parity letters into localized names; any other value, null included, gives an
        /// empty label.
        /// </summary>
        internal string GetParityLocalization(string parity)
        {
            switch (parity)
            {
                case "N":
                    return DriverEditorWindow.GeneralParityNone.Localize();
                case "E":
                    return DriverEditorWindow.GeneralParityEven.Localize();
                case "O":
                    return DriverEditorWindow.GeneralParityOdd.Localize();
                default:
                    return string.Empty;
            }
        }

        #endregion

    }
}
