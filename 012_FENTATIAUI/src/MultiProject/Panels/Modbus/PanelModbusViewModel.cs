/*
 * Holds the editable state of one Modbus settings panel: slave address, TCP endpoint, RTU serial
 * parameters, the byte-swap flags for each link, and the custom drivers. The base class hooks move
 * these values around. OnReload pulls them from a DataModbus, OnSave writes them back,
 * OnChangeCheck compares them field by field, and OnCopyFrom copies them from another Modbus
 * panel. The swap flags are held in two SwapViewModel instances, not in fields of this class.
 * Assigning EnableTcp or RtuPort recomputes the visibility properties that decide which sections
 * the view shows.
 */
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.LayoutControl;
using FENTATIA.ObjectModel.Settings;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.ObjectModel.Settings.Data.Objects.Modbus;
using FENTATIA.UI.MultiProject.Panels.Modbus.Swap;
namespace FENTATIA.UI.MultiProject.Panels.Modbus
{
    public class PanelModbusViewModel : PanelBaseViewModel
    {
        /// <summary>
        /// TCP and RTU each get their own SwapViewModel so their byte orders stay apart.
        /// CustomDrivers starts as a fresh object so it is non-null before the first OnReload. TCP
        /// and RTU sections start expanded and the Modbus section starts collapsed.
        /// </summary>
        public PanelModbusViewModel(DataEnum.DataType pType, int pNum, MultiProjectViewModel vm) : base(pType, pNum, vm)
        {
            _vm = vm;
            RtuPortList = DataEnum.GetRtuPortList();
            BaudRateList = DataEnum.GetBaudRateList();
            ParityList = DataEnum.GetParityList();
            StopBitList = DataEnum.GetStopBitList();
            TcpSwap = new SwapViewModel(this);
            RtuSwap = new SwapViewModel(this);
            TCPSettingIsCollapsed = false;
            RTUSettingIsCollapsed = false;
            ModbusIsCollapsed = true;
            CustomDrivers = new CustomDriverObject();
        }
        #region Settings Variables
        public bool ModbusIsCollapsed
        {
            get => _ModbusIsCollapsed;
            set
            {
                if (_ModbusIsCollapsed == value) return;
                _ModbusIsCollapsed = value;
                OnPropertyChanged(nameof(ModbusIsCollapsed));
            }
        }
        private bool _ModbusIsCollapsed;
        public bool TCPSettingIsCollapsed
        {
            get => _TCPSettingIsCollapsed;
            set
            {
                if (_TCPSettingIsCollapsed == value) return;
                _TCPSettingIsCollapsed = value;
                OnPropertyChanged(nameof(TCPSettingIsCollapsed));
            }
        }
        private bool _TCPSettingIsCollapsed;
        public bool RTUSettingIsCollapsed
        {
            get => _RTUSettingIsCollapsed;
            set
            {
                if (_RTUSettingIsCollapsed == value) return;
                _RTUSettingIsCollapsed = value;
                OnPropertyChanged(nameof(RTUSettingIsCollapsed));
            }
        }
        private bool _RTUSettingIsCollapsed;
        public LayoutGroupView GroupViewMode
        {
            get => _GroupViewMode;
            set
            {
                if (_GroupViewMode == value) return;
                _GroupViewMode = value;
                OnPropertyChanged(nameof(GroupViewMode));
            }
        }
        /// <summary>
        /// Defaults to GroupBox, so the panel groups are drawn as framed boxes until something
        /// assigns another DevExpress LayoutGroupView.
        /// </summary>
        private LayoutGroupView _GroupViewMode = LayoutGroupView.GroupBox;
        #endregion
        #region Override Funcions
        /// <summary>
        /// Ignores any data that is not a DataModbus. CustomDriverList must hold at least one
        /// element, because slot 0 is read without a length check.
        /// </summary>
        protected override void OnReload(BaseData baseData)
        {
            if (!(baseData is DataModbus settings)) return;
            // A null first driver slot causes the settings object itself to be given a fresh
            // CustomDriverObject, so the DataModbus passed in is changed as well as this view
            // model.
            if (settings.CustomDrivers.CustomDriverList[0] == null)
            {
                settings.CustomDrivers = new CustomDriverObject();
            }
            SlaveAddress = settings.SlaveAddress;
            // EnableTcp is assigned before RtuPort. Its setter computes TcpRtuVisibility with the
            // old RtuPort, and the RtuPort setter then recomputes it with the loaded value, so the
            // final visibility matches the loaded data.
            EnableTcp = settings.EnableTcp;
            TcpPort = settings.TcpPort;
            TcpConnections = settings.TcpConnections;
            TcpSwap.SetSwap(settings.TcpSwap16, settings.TcpSwap32, settings.TcpSwap64);
            RtuPort = settings.RtuPort;
            RtuBaudRate = settings.RtuBaudRate;
            RtuDataBits = settings.RtuDataBits;
            RtuParity = settings.RtuParity;
            RtuStopBit = settings.RtuStopBit;
            RtuSwap.SetSwap(settings.RtuSwap16, settings.RtuSwap32, settings.RtuSwap64);

            // Clamping happens after the assignment, so an out-of-range stored value raises
            // PropertyChanged twice. For example, a stored 0 becomes 1 and a stored 300 becomes
            // 255.
            if (SlaveAddress < 1) SlaveAddress = 1;
            if (SlaveAddress > 255) SlaveAddress = 255;
            // Unlike OnCopyFrom, no JSON round-trip is made here; the panel keeps the value held
            // by the settings object.
            CustomDrivers = settings.CustomDrivers;
        }
        /// <summary>
        /// Copies from another panel's view model rather than from stored data, so the swap flags
        /// are read from the source's SwapViewModels. A source of any other panel type is ignored.
        /// </summary>
        protected override void OnCopyFrom(PanelBaseViewModel source)
        {
            if (!(source is PanelModbusViewModel settings)) return;
            SlaveAddress = settings.SlaveAddress;
            EnableTcp = settings.EnableTcp;
            TcpPort = settings.TcpPort;
            TcpConnections = settings.TcpConnections;
            TcpSwap.SetSwap(settings.TcpSwap.Swap16, settings.TcpSwap.Swap32, settings.TcpSwap.Swap64);
            RtuPort = settings.RtuPort;
            RtuBaudRate = settings.RtuBaudRate;
            RtuDataBits = settings.RtuDataBits;
            RtuParity = settings.RtuParity;
            RtuStopBit = settings.RtuStopBit;
            RtuSwap.SetSwap(settings.RtuSwap.Swap16, settings.RtuSwap.Swap32, settings.RtuSwap.Swap64);

            if (SlaveAddress < 1) SlaveAddress = 1;
            if (SlaveAddress > 255) SlaveAddress = 255;
            // The target gets its own copy of the drivers, so later edits leave the source as it is.
            CustomDrivers = Newtonsoft.Json.JsonConvert.DeserializeObject<CustomDriverObject>(Newtonsoft.Json.JsonConvert.SerializeObject(settings.CustomDrivers));
        }
        /// <summary>
        /// Returns true as soon as any one field differs, because the || chain stops at the first
        /// difference. Returns false for data that is not a DataModbus.
        /// </summary>
        protected override bool OnChangeCheck(BaseData baseData)
        {
            if (!(baseData is DataModbus settings)) return false;
            return
           (SlaveAddress != settings.SlaveAddress) ||
           (EnableTcp != settings.EnableTcp) ||
           (TcpPort != settings.TcpPort) ||
           (TcpConnections != settings.TcpConnections) ||
           (TcpSwap.Swap16 != settings.TcpSwap16) ||
           (TcpSwap.Swap32 != settings.TcpSwap32) ||
           (TcpSwap.Swap64 != settings.TcpSwap64) ||
           (RtuPort != settings.RtuPort) ||
           (RtuBaudRate != settings.RtuBaudRate) ||
           (RtuDataBits != settings.RtuDataBits) ||
           (RtuParity != settings.RtuParity) ||
           (RtuStopBit != settings.RtuStopBit) ||
           (RtuSwap.Swap16 != settings.RtuSwap16) ||
           (RtuSwap.Swap32 != settings.RtuSwap32) ||
           (RtuSwap.Swap64 != settings.RtuSwap64) ||
            (CustomDrivers != settings.CustomDrivers);
        }
        /// <summary>
        /// Writes every field back as it stands. SlaveAddress is not clamped here, so a value typed
        /// outside 1..255 is saved unchanged; only OnReload and OnCopyFrom enforce the range.
        /// </summary>
        protected override void OnSave(BaseData baseData)
        {
            if (!(baseData is DataModbus settings)) return;
            settings.SlaveAddress = SlaveAddress;
            settings.EnableTcp = EnableTcp;
            settings.TcpPort = TcpPort;
            settings.TcpConnections = TcpConnections;
            settings.TcpSwap16 = TcpSwap.Swap16;
            settings.TcpSwap32 = TcpSwap.Swap32;
            settings.TcpSwap64 = TcpSwap.Swap64;
            settings.RtuPort = RtuPort;
            settings.RtuBaudRate = RtuBaudRate;
            settings.RtuDataBits = RtuDataBits;
            settings.RtuParity = RtuParity;
            settings.RtuStopBit = RtuStopBit;
            settings.RtuSwap16 = RtuSwap.Swap16;
            settings.RtuSwap32 = RtuSwap.Swap32;
            settings.RtuSwap64 = RtuSwap.Swap64;
            settings.CustomDrivers = CustomDrivers;
        }
        #endregion


        #region SettingVariables
        /// <summary>
        /// The setter accepts any int. The 1..255 range is applied only by OnReload and OnCopyFrom.
        /// </summary>
        public int SlaveAddress
        {
            get => _SlaveAddress;
            set
            {
                if (_SlaveAddress == value) return;
                _SlaveAddress = value;
                OnPropertyChanged(nameof(SlaveAddress));
            }
        }
        private int _SlaveAddress;
        #region Tcp
        /// <summary>
        /// The visibility updates run even when the value is unchanged, so assigning the same value
        /// still refreshes TcpVisibility and TcpRtuVisibility.
        /// </summary>
        public bool EnableTcp
        {
            get => _EnableTcp;
            set
            {
                if (_EnableTcp != value)
                {
                    _EnableTcp = value;
                    OnPropertyChanged(nameof(EnableTcp));
                }
                TcpVisibility = EnableTcp ? Visibility.Visible : Visibility.Collapsed;
                // For example, EnableTcp false with RtuPort 2 gives TcpVisibility Collapsed but
                // TcpRtuVisibility Visible.
                TcpRtuVisibility = EnableTcp || RtuPort != 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        private bool _EnableTcp;
        public Visibility TcpVisibility
        {
            get => _TcpVisibility;
            set
            {
                if (_TcpVisibility == value) return;
                _TcpVisibility = value;
                OnPropertyChanged(nameof(TcpVisibility));
            }
        }
        /// <summary>
        /// Starts Collapsed, so the TCP section is hidden until EnableTcp is assigned.
        /// </summary>
        private Visibility _TcpVisibility = Visibility.Collapsed;
        public int TcpPort
        {
            get => _TcpPort;
            set
            {
                if (_TcpPort == value) return;
                _TcpPort = value;
                OnPropertyChanged(nameof(TcpPort));
            }
        }
        private int _TcpPort;
        public int TcpConnections
        {
            get => _TcpConnections;
            set
            {
                if (_TcpConnections == value) return;
                _TcpConnections = value;
                OnPropertyChanged(nameof(TcpConnections));
            }
        }
        private int _TcpConnections;
        /// <summary>
        /// The setter is internal. Reload, copy and the user change the flags inside the existing
        /// instance through SetSwap or its properties, not by replacing it.
        /// </summary>
        public SwapViewModel TcpSwap
        {
            get => _TcpSwap;
            internal set
            {
                if (Equals(_TcpSwap, value)) return;
                _TcpSwap = value;
                OnPropertyChanged(nameof(TcpSwap));
            }
        }
        private SwapViewModel _TcpSwap;
        #endregion
        #region Rtu
        /// <summary>
        /// An RtuPort of 0 is treated as no RTU link, and the RTU section is hidden for it. As with
        /// EnableTcp, the visibility is recomputed on every assignment, changed or not.
        /// </summary>
        public int RtuPort
        {
            get => _RtuPort;
            set
            {
                if (_RtuPort != value)
                {
                    _RtuPort = value;
                    OnPropertyChanged(nameof(RtuPort));
                }
                RtuVisibility = RtuPort != 0 ? Visibility.Visible : Visibility.Collapsed;
                // Recomputed here as well as in EnableTcp, because it depends on both values. For
                // example, EnableTcp false with RtuPort 0 collapses it, while either condition
                // alone shows it.
                TcpRtuVisibility = EnableTcp || RtuPort != 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        private int _RtuPort;
        public Visibility RtuVisibility
        {
            get => _RtuVisibility;
            set
            {
                if (_RtuVisibility == value) return;
                _RtuVisibility = value;
                OnPropertyChanged(nameof(RtuVisibility));
            }
        }
        private Visibility _RtuVisibility = Visibility.Collapsed;
        public Visibility TcpRtuVisibility
        {
            get => _TcpRtuVisibility;
            set
            {
                if (_TcpRtuVisibility == value) return;
                _TcpRtuVisibility = value;
                OnPropertyChanged(nameof(TcpRtuVisibility));
            }
        }
        /// <summary>
        /// Visible when at least one link is active, that is when TCP is enabled or RtuPort is
        /// non-zero.
        /// </summary>
        private Visibility _TcpRtuVisibility = Visibility.Collapsed;
        public int RtuBaudRate
        {
            get => _RtuBaudRate;
            set
            {
                if (_RtuBaudRate == value) return;
                _RtuBaudRate = value;
                OnPropertyChanged(nameof(RtuBaudRate));
            }
        }
        private int _RtuBaudRate;
        public int RtuDataBits
        {
            get => _RtuDataBits;
            set
            {
                if (_RtuDataBits == value) return;
                _RtuDataBits = value;
                OnPropertyChanged(nameof(RtuDataBits));
            }
        }
        private int _RtuDataBits;
        public int RtuParity
        {
            get => _RtuParity;
            set
            {
                if (_RtuParity == value) return;
                _RtuParity = value;
                OnPropertyChanged(nameof(RtuParity));
            }
        }
        private int _RtuParity;
        public int RtuStopBit
        {
            get => _RtuStopBit;
            set
            {
                if (_RtuStopBit == value) return;
                _RtuStopBit = value;
                OnPropertyChanged(nameof(RtuStopBit));
            }
        }
        private int _RtuStopBit;
        public SwapViewModel RtuSwap
        {
            get => _RtuSwap;
            internal set
            {
                if (Equals(_RtuSwap, value)) return;
                _RtuSwap = value;
                OnPropertyChanged(nameof(RtuSwap));
            }
        }
        private SwapViewModel _RtuSwap;
        #endregion
        #region Custom Driver
        /// <summary>
        /// Notifies only when Equals reports a different object. Changing the contents of the
        /// current CustomDriverObject raises no PropertyChanged.
        /// </summary>
        public CustomDriverObject CustomDrivers
        {
            get => _CustomDrivers;
            set
            {
                if (Equals(_CustomDrivers, value)) return;
                _CustomDrivers = value;
                OnPropertyChanged(nameof(CustomDrivers));
            }
        }
        private CustomDriverObject _CustomDrivers;
        #endregion
        #region Source

        /// <summary>
        /// Filled once in the constructor from DataEnum; each entry maps an int key to a display
        /// string for the RTU pickers.
        /// </summary>
        public IDictionary<int, string> RtuPortList
        {
            get => _RtuPortList;
            set
            {
                if (Equals(_RtuPortList, value)) return;
                _RtuPortList = value;
                OnPropertyChanged(nameof(RtuPortList));
            }
        }
        private IDictionary<int, string> _RtuPortList;
        public IDictionary<int, string> BaudRateList
        {
            get => _BaudRateList;
            set
            {
                if (Equals(_BaudRateList, value)) return;
                _BaudRateList = value;
                OnPropertyChanged(nameof(BaudRateList));
            }
        }
        private IDictionary<int, string> _BaudRateList;
        public IDictionary<int, string> ParityList
        {
            get => _ParityList;
            set
            {
                if (Equals(_ParityList, value)) return;
                _ParityList = value;
                OnPropertyChanged(nameof(ParityList));
            }
        }
        private IDictionary<int, string> _ParityList;
        public IDictionary<int, string> StopBitList
        {
            get => _StopBitList;
            set
            {
                if (Equals(_StopBitList, value)) return;
                _StopBitList = value;
                OnPropertyChanged(nameof(StopBitList));
            }
        }
        private IDictionary<int, string> _StopBitList;
        #endregion
        #endregion
    }
}
