/*
 * Holds the connection a driver test uses: a choice of four connection types, plus fields for the
 * serial line, Modbus timing, TCP, the gateway and the secure bridge, mostly plain auto-properties
 * with defaults. Changing the connection type tells the test view model which commands to enable,
 * and OnReload repeats that for the current type when a driver is loaded. Two string extensions
 * turn the parity and stop-bit strings into System.IO.Ports values.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using FENTATIA.Model.ModbusDriverTest.Common.Enums;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverTest.Panels.TestSettings
{
    /// <summary>
    /// One choice of the connection a driver test goes through.
    /// </summary>
    public class TestTypeItem
    {
        public TestTypeEnum Type { get; set; }
        public string Label { get; set; }
    }

    /// <summary>
    /// Connection settings of the driver test: the connection type with its port or address, the
    /// serial line and the Modbus request timing.
    /// </summary>
    public class PanelTestSettingsViewModel : BaseViewModel
    {
        private readonly DriverTestViewModel _vm;
        private DriverInfo _driverInfo;
        private TestTypeItem _testTypeSelected;

        public PanelTestSettingsViewModel(DriverTestViewModel vm)
        {
            _vm = vm;
            TestTypeList = new List<TestTypeItem>
            {
                new TestTypeItem { Type = TestTypeEnum.RTU_COM, Label = "RTU (COM)" },
                new TestTypeItem { Type = TestTypeEnum.TCP_IP, Label = "TCP/IP" },
                new TestTypeItem { Type = TestTypeEnum.UWP_GATEWAY, Label = "Gateway" },
                new TestTypeItem { Type = TestTypeEnum.CG_SECURE_BRIDGE, Label = "Secure bridge" },
            };
            // Set through the field, so construction neither raises PropertyChanged nor calls the
            // test view model; OnReload applies the enabling later.
            _testTypeSelected = TestTypeList.First();
        }

        public List<TestTypeItem> TestTypeList { get; }

        public TestTypeItem TestTypeSelected
        {
            get { return _testTypeSelected; }
            set
            {
                // A null choice is ignored, so the selection can never be cleared.
                if (Equals(_testTypeSelected, value) || value == null) return;
                _testTypeSelected = value;
                OnPropertyChanged();
                _vm.SetTestCommandsEnabling(value.Type);
            }
        }

        /// <summary>
        /// Asks the system for its serial port names on every read, so the list reflects the ports
        /// present at that moment.
        /// </summary>
        public string[] ComPortList => SerialPort.GetPortNames();

        public string PcComPort { get; set; }
        public string UwpGatewaySerial { get; set; }
        public string CgSecureBridgeSerial { get; set; }

        /// <summary>
        /// Serial settings are kept as strings and turned into port enums by the extension methods
        /// below.
        /// </summary>
        public string BaudRate { get; set; } = "9600";
        public string DataBits { get; set; } = "8";
        /// <summary>N, E or O.</summary>
        public string Parity { get; set; } = "N";
        /// <summary>1, 1.5 or 2.</summary>
        public string StopBit { get; set; } = "1";

        public int ModbusAddress { get; set; } = 1;
        public int CommunicationTimeOut { get; set; } = 500;
        public int InterframeRate { get; set; } = 20;

        public string TcpIpAddress { get; set; }
        /// <summary>
        /// 502 is the registered Modbus TCP port.
        /// </summary>
        public int TcpIpPort { get; set; } = 502;
        public string UwpGatewayAddress { get; set; }
        public int UwpGatewayPort { get; set; } = 502;

        public TestSecureBridgeEnum SecureBridgeTypeCode { get; set; }
        public string CgSecureBridgeUwpAddress { get; set; }
        public string CgSecureBridgePassword { get; set; }
        /// <summary>
        /// Unlike the other ports, this one has no default and starts at 0.
        /// </summary>
        public int CgSecureBridgePort { get; set; }

        public void OnReload(DriverInfo drvInfo)
        {
            _driverInfo = drvInfo;
            _vm.SetTestCommandsEnabling(TestTypeSelected.Type);
        }

        public void ClearData()
        {
            // Only the driver is dropped; every connection setting keeps its value.
            _driverInfo = null;
        }
    }

    public static class PanelTestSettingsExtensions
    {
        /// <summary>
        /// Matches the parity keys N, E and O. Anything else falls back to no parity.
        /// </summary>
        public static Parity GetSerialParity(this string parityStr)
        {
            switch (parityStr)
            {
                // Matching is case-sensitive: "E" gives Even, but "e" falls through to the default
                // None.
                case "E":
                    return System.IO.Ports.Parity.Even;
                case "O":
                    return System.IO.Ports.Parity.Odd;
                default:
                    return System.IO.Ports.Parity.None;
            }
        }

        /// <summary>
        /// Unknown labels fall back to one stop bit.
        /// </summary>
        public static StopBits GetStopBitsParity(this string stopBitStr)
        {
            switch (stopBitStr)
            {
                // An exact string match: "1.5" gives OnePointFive, while "1,5" gives One.
                case "1.5":
                    return StopBits.OnePointFive;
                case "2":
                    return StopBits.Two;
                default:
                    return StopBits.One;
            }
        }
    }
}
