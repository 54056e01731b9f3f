/*
 * Backs the general settings panel of a Modbus driver editor. It turns one driver tree node's
 * DriverItem into bindable text, number, combo and checklist values, and writes edited values
 * back. InitPanelData must run first: it stores the node, clears all port-parameter checks, copies
 * the driver fields, checks the stored port parameters and then fills the default-value option
 * lists from those checks. GetPanelData later compares each panel value with the stored DriverItem
 * and writes only the differences. It marks the node changed when any write happens and asks the
 * test panel to reset its connection settings for communication-related edits. Each port parameter
 * has a check source listing every enum value, and a default option list holding only that
 * source's checked items.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;
using static FENTATIA.Localization.Keys.Windows.Modbus;
using Installation = FENTATIA.Model.Installation.Installation;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelGeneral
{
    /// <summary>
    /// _mainViewModel is not declared here and comes from the base class. It supplies the
    /// conversions between port-parameter lists and the driver's stored form, and the test panel
    /// view model that ResetCommunicationSettingInTestPanel flags.
    /// </summary>
    public class UcPanelGeneralViewModel : UcPanelViewModelBase
    {
        #region Fields

        #region Messages Fields
        #endregion

        #region Commands Fields
        #endregion

        #region Data Fields
        /// <summary>
        /// Fixed Modbus address bounds exposed for binding; nothing in this class clamps MinAddress
        /// or MaxAddress to them.
        /// </summary>
        public int MinModbusAddress { get; } = 1;
        public int MaxModbusAddress { get; } = 255;

        #region Combo Source Fields

        private AsyncObservableCollection<PanelInputItem> _deviceTypeSource;
        private PanelInputItem _deviceTypeSelectedItem;
        /// <summary>
        /// Each check source lists every value of its enum, with IsChecked marking the values the
        /// driver supports. Key is the join key used when stored driver port parameters are matched
        /// to these items, so it must stay stable while Label may be localized.
        /// </summary>
        private AsyncObservableCollection<PanelInputItem> _baudRateCheckSource;
        private AsyncObservableCollection<PanelInputItem> _parityCheckSource;
        private AsyncObservableCollection<PanelInputItem> _dataBitsCheckSource;
        private AsyncObservableCollection<PanelInputItem> _stopBitsCheckSource;
        /// <summary>
        /// Default option lists never create items of their own. They hold references to items of
        /// the matching check source, added when checked and removed when unchecked by
        /// SetDefaultPortParamsSource.
        /// </summary>
        private AsyncObservableCollection<PanelInputItem> _defaultBaudRateOptionList;
        private PanelInputItem _defaultBaudRateSelectedItem;
        private AsyncObservableCollection<PanelInputItem> _defaultParityOptionList;
        private PanelInputItem _defaultParitySelectedItem;
        private AsyncObservableCollection<PanelInputItem> _defaultDataBitsOptionList;
        private PanelInputItem _defaultDataBitsSelectedItem;
        private AsyncObservableCollection<PanelInputItem> _defaultStopBitsOptionList;
        private PanelInputItem _defaultStopBitsSelectedItem;
        private AsyncObservableCollection<PanelInputItem> _slaveAddressTypeSource;
        private PanelInputItem _slaveAddressTypeSelectedItem;
        private AsyncObservableCollection<PanelInputItem> _protocolSource;
        private PanelInputItem _protocolSelectedItem;
        private AsyncObservableCollection<PanelInputItem> _addressingSource;
        private PanelInputItem _addressingSelectedItem;

        #endregion// Combo Source Fields


        #region Textbox Data Fields
        /// <summary>
        /// The tree node being edited. It stays null until InitPanelData receives a node with data,
        /// and while null GetPanelData returns null without touching anything.
        /// </summary>
        private TreeNodeViewModel _generalNodeData;
        private string _name;
        private string _brand;
        private string _version;
        private int _communicationTimeout;
        private int _interframeRate;
        private int _maxFrameLenght;
        private int _minAddress;
        private int _maxAddress;
        private bool _useFrameOptimization;

        #endregion// Textbox Data Fields

        /// <summary>
        /// Starts true and is switched only by the ProtocolSelectedItem setter; it is false while
        /// the CPC_ITO protocol is selected.
        /// </summary>
        private bool _portConfigIsEnabled = true;
        /// <summary>
        /// Port-parameter lists parsed from the driver by SetupPortParametersSelectedItems. They
        /// are cached so UpdateDefaultPortParameterCheckedItems can pick the default again later. A
        /// field is replaced only when the driver's matching value is non-null, so otherwise it
        /// keeps the list parsed for a previously loaded driver.
        /// </summary>
        private IEnumerable<PanelInputItem> _defaultBaudRate;
        private IEnumerable<PanelInputItem> _defaultParity;
        private IEnumerable<PanelInputItem> _defaultDataBits;
        private IEnumerable<PanelInputItem> _defaultStopBit;

        #endregion


        #endregion // Fields


        #region Constructors
        /// <summary>
        /// Builds every source collection once; InitPanelData later only changes checks and
        /// selections, so the collections bound to the view stay the same instances for the life of
        /// this view model.
        /// </summary>
        public UcPanelGeneralViewModel()
        {
            // Init BaudRateCheckSource
            BaudRateCheckSource = new AsyncObservableCollection<PanelInputItem>();
            foreach (BaudRateEnum enumItem in Enum<BaudRateEnum>.EnumToList())
            {
                // Key and Label both use the enum description. Key must equal the Key of the
                // entries parsed from the driver's stored baud rates, because
                // SetupPortParamsCheckedItems and GetDefaultPortParameterSelected join on Key.
                BaudRateCheckSource.Add(new PanelInputItem{Id = (int)enumItem, Key = enumItem.GetDescription(), Label = enumItem.GetDescription(), IsChecked = false});
            }

            // Init ParityCheckSource
            ParityCheckSource = new AsyncObservableCollection<PanelInputItem>();
            foreach (ParityEnum enumItem in Enum<ParityEnum>.EnumToList())
            {
                // Parity keeps the description as Key for matching but shows a localized Label, so
                // a change of language never affects which items get checked.
                ParityCheckSource.Add(new PanelInputItem { Id = (int)enumItem, Key = enumItem.GetDescription(), Label = GetParityLocalization(enumItem), IsChecked = false});
            }

            // Init DataBitsCheckSource
            DataBitsCheckSource = new AsyncObservableCollection<PanelInputItem>();
            foreach (DataBitsEnum enumItem in Enum<DataBitsEnum>.EnumToList())
            {
                DataBitsCheckSource.Add(new PanelInputItem { Id = (int)enumItem, Key = enumItem.GetDescription(), Label = enumItem.GetDescription(), IsChecked = false});
            }

            // Init StopBitsCheckSource
            StopBitsCheckSource = new AsyncObservableCollection<PanelInputItem>();
            foreach (StopBitsEnum enumItem in Enum<StopBitsEnum>.EnumToList())
            {
                StopBitsCheckSource.Add(new PanelInputItem { Id = (int)enumItem, Key = enumItem.GetDescription(), Label = enumItem.GetDescription(), IsChecked = false});
            }

            // init DeviceType combobox source
            DeviceTypeSource = new AsyncObservableCollection<PanelInputItem>();
            // Inverter is left out of the device types. A driver stored as Inverter finds no match
            // in SetupDeviceTypeSelectedItem and gets no selection, so its stored type is kept.
            foreach (IdTypeLabelEnum enumItem in Enum<IdTypeLabelEnum>.EnumToList().Where(v => v != IdTypeLabelEnum.Inverter))
            {
                DeviceTypeSource.Add(new PanelInputItem
                {
                    Id = (int)enumItem,
                    Key = enumItem.ToString(),
                    Label = GetDeviceTypeLocalization(enumItem),
                    IsChecked = false
                });
            }
            // Device type starts at the first listed value, which needs at least one non-Inverter
            // enum value; InitPanelData replaces it, possibly with null.
            DeviceTypeSelectedItem = DeviceTypeSource[0];

            // init SlaveAddressType combobox source
            SlaveAddressTypeSource = new AsyncObservableCollection<PanelInputItem>();
            foreach (SLAVE_ADDR_TYPE slvAddrType in Enum<SLAVE_ADDR_TYPE>.EnumToList())
            {
                // IsTestMode is read at construction, so MASTER_SLAVE is offered only if test mode
                // was on when this view model was created. A driver stored as MASTER_SLAVE outside
                // test mode then gets a null selection in InitPanelData, and GetPanelData keeps
                // its stored type.
                if (IsTestMode || slvAddrType != SLAVE_ADDR_TYPE.MASTER_SLAVE)
                {
                    SlaveAddressTypeSource.Add(new PanelInputItem
                    {
                        Id = (int)slvAddrType,
                        Key = slvAddrType.ToString(),
                        Label = GetSlaveAddressTypeLocalization(slvAddrType),
                        IsChecked = false
                    });
                }
            }
            SlaveAddressTypeSelectedItem = SlaveAddressTypeSource[0];

            // init Protocol combobox source
            ProtocolSource = new AsyncObservableCollection<PanelInputItem>();
            foreach (PROTOCOL_TYPE protocol in Enum<PROTOCOL_TYPE>.EnumToList())
            {
                ProtocolSource.Add(new PanelInputItem()
                {
                    Id = (int)protocol,
                    Key = protocol.ToString(),
                    Label = protocol.GetDescription(),
                    IsChecked = false
                });
            }
            // Assigning the protocol goes through its setter, so the PortConfigIsEnabled logic
            // already runs here: if the first protocol listed were CPC_ITO, port configuration
            // would start disabled.
            ProtocolSelectedItem = ProtocolSource[0];

            // init Addressing combobox source
            AddressingSource = new AsyncObservableCollection<PanelInputItem>();
            foreach (ADDRESS_TYPE addressType in Enum<ADDRESS_TYPE>.EnumToList())
            {
                AddressingSource.Add(new PanelInputItem
                {
                    Id = (int)addressType,
                    Key = addressType.ToString(),
                    Label = addressType.GetDescription(),
                    IsChecked = false
                });
            }
            // Addressing items are built from ADDRESS_TYPE, while GetPanelData writes the chosen
            // Id as ADDRESS_MAPPING_MODE; the two enums meet only through their int values.
            AddressingSelectedItem = AddressingSource[0];

            // init Default port config combobox source
            DefaultBaudRateOptionList = new AsyncObservableCollection<PanelInputItem>();
            // Each default selection starts as a new empty item not taken from any source, and
            // each option list starts empty until InitPanelData or OnSelectedItem fills it from
            // the checked items.
            DefaultBaudRateSelectedItem = new PanelInputItem();
            DefaultParityOptionList = new AsyncObservableCollection<PanelInputItem>();
            DefaultParitySelectedItem = new PanelInputItem();
            DefaultDataBitsOptionList = new AsyncObservableCollection<PanelInputItem>();
            DefaultDataBitsSelectedItem = new PanelInputItem();
            DefaultStopBitsOptionList = new AsyncObservableCollection<PanelInputItem>();
            DefaultStopBitsSelectedItem = new PanelInputItem();
        }


        /// <summary>
        /// Evaluated on every access rather than cached, so later reads can differ from the value
        /// the constructor used to filter slave address types.
        /// </summary>
        public bool IsTestMode => Installation.GetInstance().IsTestMode;
        #endregion // Constructors


        #region Public Interface
        #region Properties

        public AsyncObservableCollection<PanelInputItem> DeviceTypeSource
        {
            get { return _deviceTypeSource; }
            set
            {
                // Setters use Equals, so assigning an equal value raises no PropertyChanged. The
                // same guard pattern repeats for every simple property below.
                if (Equals(_deviceTypeSource, value)) return;
                _deviceTypeSource = value; OnPropertyChanged("DeviceTypeSource");
            }
        }

        public PanelInputItem DeviceTypeSelectedItem
        {
            get { return _deviceTypeSelectedItem; }
            set
            {
                if (Equals(_deviceTypeSelectedItem, value)) return;
                _deviceTypeSelectedItem = value; OnPropertyChanged("DeviceTypeSelectedItem");
            }
        }

        public AsyncObservableCollection<PanelInputItem> BaudRateCheckSource
        {
            get { return _baudRateCheckSource; }
            set
            {
                if (Equals(_baudRateCheckSource, value)) return;
                _baudRateCheckSource = value; OnPropertyChanged("BaudRateCheckSource");
            }
        }
        public AsyncObservableCollection<PanelInputItem> ParityCheckSource
        {
            get { return _parityCheckSource; }
            set
            {
                if (Equals(_parityCheckSource, value)) return;
                _parityCheckSource = value; OnPropertyChanged("ParityCheckSource");
            }
        }
        public AsyncObservableCollection<PanelInputItem> DataBitsCheckSource
        {
            get { return _dataBitsCheckSource; }
            set
            {
                if (Equals(_dataBitsCheckSource, value)) return;
                _dataBitsCheckSource = value; OnPropertyChanged("DataBitsCheckSource");
            }
        }

        public AsyncObservableCollection<PanelInputItem> StopBitsCheckSource
        {
            get { return _stopBitsCheckSource; }
            set
            {
                if (Equals(_stopBitsCheckSource, value)) return;
                _stopBitsCheckSource = value; OnPropertyChanged("StopBitsCheckSource");
            }
        }

        public AsyncObservableCollection<PanelInputItem> DefaultBaudRateOptionList
        {
            get { return _defaultBaudRateOptionList; }
            set
            {
                if (Equals(_defaultBaudRateOptionList, value)) return;
                _defaultBaudRateOptionList = value; OnPropertyChanged("DefaultBaudRateOptionList");
            }
        }

        /// <summary>
        /// Until a default is picked, this holds the empty placeholder from the constructor, which
        /// GetPanelData still passes to GetPortParametersStringList.
        /// </summary>
        public PanelInputItem DefaultBaudRateSelectedItem
        {
            get { return _defaultBaudRateSelectedItem; }
            set
            {
                if (Equals(_defaultBaudRateSelectedItem, value)) return;
                _defaultBaudRateSelectedItem = value; OnPropertyChanged("DefaultBaudRateSelectedItem");
            }
        }

        public AsyncObservableCollection<PanelInputItem> DefaultParityOptionList
        {
            get { return _defaultParityOptionList; }
            set
            {
                if (Equals(_defaultParityOptionList, value)) return;
                _defaultParityOptionList = value; OnPropertyChanged("DefaultParityOptionList");
            }
        }

        public PanelInputItem DefaultParitySelectedItem
        {
            get { return _defaultParitySelectedItem; }
            set
            {
                if (Equals(_defaultParitySelectedItem, value)) return;
                _defaultParitySelectedItem = value; OnPropertyChanged("DefaultParitySelectedItem");
            }
        }

        public AsyncObservableCollection<PanelInputItem> DefaultDataBitsOptionList
        {
            get { return _defaultDataBitsOptionList; }
            set
            {
                if (Equals(_defaultDataBitsOptionList, value)) return;
                _defaultDataBitsOptionList = value; OnPropertyChanged("DefaultDataBitsOptionList");
            }
        }

        public PanelInputItem DefaultDataBitsSelectedItem
        {
            get { return _defaultDataBitsSelectedItem; }
            set
            {
                if (Equals(_defaultDataBitsSelectedItem, value)) return;
                _defaultDataBitsSelectedItem = value; OnPropertyChanged("DefaultDataBitsSelectedItem");
            }
        }

        public AsyncObservableCollection<PanelInputItem> DefaultStopBitsOptionList
        {
            get { return _defaultStopBitsOptionList; }
            set
            {
                if (Equals(_defaultStopBitsOptionList, value)) return;
                _defaultStopBitsOptionList = value; OnPropertyChanged("DefaultStopBitsOptionList");
            }
        }

        public PanelInputItem DefaultStopBitsSelectedItem
        {
            get { return _defaultStopBitsSelectedItem; }
            set
            {
                if (Equals(_defaultStopBitsSelectedItem, value)) return;
                _defaultStopBitsSelectedItem = value; OnPropertyChanged("DefaultStopBitsSelectedItem");
            }
        }

        public AsyncObservableCollection<PanelInputItem> SlaveAddressTypeSource
        {
            get { return _slaveAddressTypeSource; }
            set
            {
                if (Equals(_slaveAddressTypeSource, value)) return;
                _slaveAddressTypeSource = value; OnPropertyChanged("SlaveAddressTypeSource");
            }
        }

        public PanelInputItem SlaveAddressTypeSelectedItem
        {
            get { return _slaveAddressTypeSelectedItem; }
            set
            {
                if (Equals(_slaveAddressTypeSelectedItem, value)) return;
                _slaveAddressTypeSelectedItem = value; OnPropertyChanged("SlaveAddressTypeSelectedItem");
            }
        }

        public AsyncObservableCollection<PanelInputItem> ProtocolSource
        {
            get { return _protocolSource; }
            set
            {
                if (Equals(_protocolSource, value)) return;
                _protocolSource = value; OnPropertyChanged("ProtocolSource");
            }
        }

        public PanelInputItem ProtocolSelectedItem
        {
            get { return _protocolSelectedItem; }
            set
            {
                // Unlike the other selections, this compares by reference. Assigning an equal but
                // different instance still runs the port-config update and raises the
                // notification.
                if (ReferenceEquals(_protocolSelectedItem, value))
                {
                    return;
                }

                _protocolSelectedItem = value;

                // Port configuration is enabled for every protocol except CPC_ITO.
                // PortConfigIsEnabled raises its own notification before ProtocolSelectedItem's is
                // raised below.
                if (_protocolSelectedItem.Id == (int)PROTOCOL_TYPE.CPC_ITO)
                {
                    PortConfigIsEnabled = false;
                }
                else
                {
                    PortConfigIsEnabled = true;
                }

                OnPropertyChanged("ProtocolSelectedItem");
            }
        }

        public AsyncObservableCollection<PanelInputItem> AddressingSource
        {
            get { return _addressingSource; }
            set
            {
                if (Equals(_addressingSource, value)) return;
                _addressingSource = value; OnPropertyChanged("AddressingSource");
            }
        }

        public PanelInputItem AddressingSelectedItem
        {
            get { return _addressingSelectedItem; }
            set
            {
                if (Equals(_addressingSelectedItem, value)) return;
                _addressingSelectedItem = value; OnPropertyChanged("AddressingSelectedItem");
            }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                // Ordinal comparison means a change in letter case alone counts as a change.
                // GetPanelData's != on strings is ordinal too, so such an edit is written back.
                if (string.Equals(_name, value, System.StringComparison.Ordinal)) return;
                _name = value; OnPropertyChanged("Name");
            }
        }

        public string Brand
        {
            get { return _brand; }
            set
            {
                if (string.Equals(_brand, value, System.StringComparison.Ordinal)) return;
                _brand = value; OnPropertyChanged("Brand");
            }
        }

        public string Version
        {
            get { return _version; }
            set
            {
                if (string.Equals(_version, value, System.StringComparison.Ordinal)) return;
                _version = value; OnPropertyChanged("Version");
            }
        }

        public int CommunicationTimeout
        {
            get { return _communicationTimeout; }
            set
            {
                if (_communicationTimeout == value) return;
                _communicationTimeout = value; OnPropertyChanged("CommunicationTimeout");
            }
        }

        public int InterframeRate
        {
            get { return _interframeRate; }
            set
            {
                if (_interframeRate == value) return;
                _interframeRate = value; OnPropertyChanged("InterframeRate");
            }
        }

        /// <summary>
        /// The property name keeps the spelling MaxFrameLenght, and OnPropertyChanged is raised
        /// with exactly that string, so bindings must use it.
        /// </summary>
        public int MaxFrameLenght
        {
            get { return _maxFrameLenght; }
            set
            {
                if (_maxFrameLenght == value) return;
                _maxFrameLenght = value; OnPropertyChanged("MaxFrameLenght");
            }
        }

        public int MinAddress
        {
            get { return _minAddress; }
            set
            {
                if (_minAddress == value) return;
                _minAddress = value; OnPropertyChanged("MinAddress");
            }
        }

        public int MaxAddress
        {
            get { return _maxAddress; }
            set
            {
                if (_maxAddress == value) return;
                _maxAddress = value; OnPropertyChanged("MaxAddress");
            }
        }

        public bool UseFrameOptimization
        {
            get { return _useFrameOptimization; }
            set
            {
                if (_useFrameOptimization == value) return;
                _useFrameOptimization = value; OnPropertyChanged("UseFrameOptimization");
            }
        }

        public bool PortConfigIsEnabled
        {
            get { return _portConfigIsEnabled; }
            set
            {
                if (_portConfigIsEnabled == value) return;
                _portConfigIsEnabled = value; OnPropertyChanged("PortConfigIsEnabled");
            }
        }
        #endregion // Properties

        #region Methods
        /// <summary>
        /// Writes panel values back into the node's DriverItem and reports through the node's
        /// change flag whether anything differed. The flag is cleared first, so afterwards it says
        /// Yes only if this call wrote at least one value. For example, editing only Brand sets the
        /// flag but does not reset the test panel, while editing CommunicationTimeout does both.
        /// </summary>
        public TreeNodeViewModel GetPanelData()
        {
            if (_generalNodeData != null && _generalNodeData.NodeData != null)
            {
                // Reset flag
                _generalNodeData.SetChangedNo();

                // NodeData is cast without a type check, so any node passed to InitPanelData must
                // carry a DriverItem or this cast throws.
                var driverGeneralData = (DriverItem)_generalNodeData.NodeData;

                // A new name also renames the tree node, keeping the tree label equal to the
                // driver name; InitPanelData reads Name from the node, not from the driver.
                if (driverGeneralData.Name != Name)
                {
                    driverGeneralData.Name = Name;
                    _generalNodeData.NodeName = Name;
                    _generalNodeData.SetChangedYes();
                }

                if (driverGeneralData.Brand != Brand)
                {
                    driverGeneralData.Brand = Brand;
                    _generalNodeData.SetChangedYes();
                }

                if (driverGeneralData.Version != Version)
                {
                    driverGeneralData.Version = Version;
                    _generalNodeData.SetChangedYes();
                }

                // Ids were built from IdTypeLabelEnum values cast to int, so both the comparison
                // and the cast back rely on the constructor's numbering.
                if (DeviceTypeSelectedItem != null && (int)driverGeneralData.IdTypeLabel != DeviceTypeSelectedItem.Id)
                {
                    driverGeneralData.IdTypeLabel = (IdTypeLabelEnum)DeviceTypeSelectedItem.Id;
                    _generalNodeData.SetChangedYes();
                }

                if (driverGeneralData.UseFrameOptimization != UseFrameOptimization)
                {
                    driverGeneralData.UseFrameOptimization = UseFrameOptimization;
                    _generalNodeData.SetChangedYes();
                }

                // Timing and frame-length values are written only when DriverOpt exists; without
                // it the panel's values for these three fields are not saved.
                if (driverGeneralData.DriverOpt != null)
                {
                    if (driverGeneralData.DriverOpt.FrameTimeoutResponse != CommunicationTimeout)
                    {
                        driverGeneralData.DriverOpt.FrameTimeoutResponse = CommunicationTimeout;
                        // Timeout and inter-frame delay changes make the test panel reset its
                        // connection settings; a MaxFrameLenght change below does not.
                        ResetCommunicationSettingInTestPanel();
                        _generalNodeData.SetChangedYes();
                    }

                    if (driverGeneralData.DriverOpt.DelayOnNextFrame != InterframeRate)
                    {
                        driverGeneralData.DriverOpt.DelayOnNextFrame = InterframeRate;
                        ResetCommunicationSettingInTestPanel();
                        _generalNodeData.SetChangedYes();
                    }

                    if (driverGeneralData.DriverOpt.MaxFrameLen != MaxFrameLenght)
                    {
                        driverGeneralData.DriverOpt.MaxFrameLen = MaxFrameLenght;
                        _generalNodeData.SetChangedYes();
                    }
                }

                // Only the first address entry is edited; any further entries in DriverAddessList
                // are left as stored, and with an empty list the panel's range is not saved.
                if (driverGeneralData.DriverAddessList != null && driverGeneralData.DriverAddessList.Any())
                {
                    if (driverGeneralData.DriverAddessList[0].Addr1Min != MinAddress)
                    {
                        driverGeneralData.DriverAddessList[0].Addr1Min = MinAddress;
                        // Only the minimum address triggers a test panel reset; a new MaxAddress
                        // is saved without one.
                        ResetCommunicationSettingInTestPanel();
                        _generalNodeData.SetChangedYes();
                    }

                    if (driverGeneralData.DriverAddessList[0].Addr1Max != MaxAddress)
                    {
                        driverGeneralData.DriverAddessList[0].Addr1Max = MaxAddress;
                        _generalNodeData.SetChangedYes();
                    }
                }

                // Slave address type is written only when a selection exists, so a stored type
                // missing from SlaveAddressTypeSource stays unchanged.
                if (SlaveAddressTypeSelectedItem != null && (int)driverGeneralData.SlaveAddressType != SlaveAddressTypeSelectedItem.Id)
                {
                    driverGeneralData.SlaveAddressType = (SLAVE_ADDR_TYPE)SlaveAddressTypeSelectedItem.Id;
                    _generalNodeData.SetChangedYes();
                }

                if ((int)driverGeneralData.AddressMapSize != AddressingSelectedItem.Id)
                {
                    driverGeneralData.AddressMapSize = (ADDRESS_MAPPING_MODE)AddressingSelectedItem.Id;
                    _generalNodeData.SetChangedYes();
                }

                // This only updates the driver. The panel's PortConfigIsEnabled already followed
                // the protocol when it was selected.
                if ((int)driverGeneralData.Protocol != ProtocolSelectedItem.Id)
                {
                    driverGeneralData.Protocol = (PROTOCOL_TYPE)ProtocolSelectedItem.Id;
                    _generalNodeData.SetChangedYes();
                }

                // Selected
                var baudRates = _mainViewModel.GetPortParametersStringList(BaudRateCheckSource, DefaultBaudRateSelectedItem);
                // The checked baud rates plus the default selection are converted by the main view
                // model into the driver's stored form and compared with the stored value. Any
                // difference is written and resets the test panel connection. Data bits, parity
                // and stop bits below follow the same steps with their own sources.
                if (driverGeneralData.BaudRate != baudRates)
                {
                    driverGeneralData.BaudRate = baudRates;
                    ResetCommunicationSettingInTestPanel();
                    _generalNodeData.SetChangedYes();
                }

                var dataBits = _mainViewModel.GetPortParametersStringList(DataBitsCheckSource, DefaultDataBitsSelectedItem);
                if (driverGeneralData.DataBits != dataBits)
                {
                    driverGeneralData.DataBits = dataBits;
                    ResetCommunicationSettingInTestPanel();
                    _generalNodeData.SetChangedYes();
                }

                var parity = _mainViewModel.GetPortParametersStringList(ParityCheckSource, DefaultParitySelectedItem);
                if (driverGeneralData.Parity != parity)
                {
                    driverGeneralData.Parity = parity;
                    ResetCommunicationSettingInTestPanel();
                    _generalNodeData.SetChangedYes();
                }

                var stopBit = _mainViewModel.GetPortParametersStringList(StopBitsCheckSource, DefaultStopBitsSelectedItem);
                if (driverGeneralData.StopBit != stopBit)
                {
                    driverGeneralData.StopBit = stopBit;
                    ResetCommunicationSettingInTestPanel();
                    _generalNodeData.SetChangedYes();
                }
            }
            // Returns the node passed to InitPanelData, updated in place, or null if no node has
            // been loaded yet.
            return _generalNodeData;
        }

        /// <summary>
        /// Loads a tree node into the panel. A null node, or one without data, returns at once and
        /// leaves the previous node and all panel values in place.
        /// </summary>
        public void InitPanelData(TreeNodeViewModel selectedNodeItem)
        {
            if (selectedNodeItem == null || selectedNodeItem.NodeData == null )
            {
                return;
            }

            _generalNodeData = selectedNodeItem;

            // Checks must be cleared before SetupPortParametersSelectedItems, because that method
            // only sets items to checked. Without this, values checked for the previously shown
            // driver would carry over.
            ResetCheckSourceData();

            var driverGeneralData = (DriverItem)_generalNodeData.NodeData;
            // Name comes from the tree node's name. GetPanelData later compares it with
            // DriverItem.Name and writes it to both.
            Name = _generalNodeData.NodeName;
            Brand = driverGeneralData.Brand;
            Version = driverGeneralData.Version;
            SetupDeviceTypeSelectedItem(driverGeneralData.IdTypeLabel);
            UseFrameOptimization = driverGeneralData.UseFrameOptimization;
            // Without DriverOpt the three timing fields keep the values of the previously loaded
            // driver.
            if (driverGeneralData.DriverOpt != null)
            {
                CommunicationTimeout = driverGeneralData.DriverOpt.FrameTimeoutResponse;
                InterframeRate = driverGeneralData.DriverOpt.DelayOnNextFrame;
                MaxFrameLenght = driverGeneralData.DriverOpt.MaxFrameLen;
            }

            // The first address list should be:
            // 1. Standard Address, if driver address type is standard,
            // 2. Extended one if driver address type is extended
            // An example of these modbus info in our driver pdf fiels ad Appendix B
            if (driverGeneralData.DriverAddessList != null && driverGeneralData.DriverAddessList.Any())
            {
                // Only the first entry's Addr1Min and Addr1Max are shown. With no entries, the
                // previous driver's address range stays in the panel.
                MinAddress = driverGeneralData.DriverAddessList[0].Addr1Min;
                MaxAddress = driverGeneralData.DriverAddessList[0].Addr1Max;
            }


            SlaveAddressTypeSelectedItem = SlaveAddressTypeSource.SingleOrDefault(i => i.Id == (int)driverGeneralData.SlaveAddressType);

            // SingleOrDefault yields null when the stored value has no matching item, which clears
            // the selection rather than keeping the previous driver's.
            AddressingSelectedItem = AddressingSource.SingleOrDefault(i => i.Id == (int)driverGeneralData.AddressMapSize);

            ProtocolSelectedItem = ProtocolSource.SingleOrDefault(i => i.Id == (int)driverGeneralData.Protocol);

            // Order matters here. The first call checks the stored port parameters and picks
            // defaults. The second builds the default option lists from those checks and may pick
            // the defaults again.
            SetupPortParametersSelectedItems(driverGeneralData);
            UpdateDefaultPortParameterCheckedItems();
        }

        /// <summary>
        /// Only sets a flag on the test panel view model reached through _mainViewModel; nothing in
        /// this class reads it back.
        /// </summary>
        private void ResetCommunicationSettingInTestPanel()
        {
            _mainViewModel.PnlDriverTestViewModel.ResetConnectionSettings = true;
        }

        /// <summary>
        /// Unchecks items in place rather than rebuilding the lists, so bindings and the references
        /// held by the default option lists stay the same objects.
        /// </summary>
        private void ResetCheckSourceData()
        {
            foreach (PanelInputItem item in BaudRateCheckSource)
            {
                item.IsChecked = false;
            }

            foreach (PanelInputItem item in ParityCheckSource)
            {
                item.IsChecked = false;
            }

            foreach (PanelInputItem item in DataBitsCheckSource)
            {
                item.IsChecked = false;
            }

            foreach (PanelInputItem item in StopBitsCheckSource)
            {
                item.IsChecked = false;
            }
        }

        /// <summary>
        /// Clears the current selection when no item has the given Id.
        /// </summary>
        private void SetupDeviceTypeSelectedItem(IdTypeLabelEnum idTypeLabel)
        {
            // Linear search by Id over the device types, where the first match wins and ends the
            // method. For example, a driver stored as Inverter matches nothing and reaches the
            // null assignment below.
            for (var i = 0; i < DeviceTypeSource.Count(); i++)
            {
                if (DeviceTypeSource.ElementAt(i).Id == (int)idTypeLabel)
                {
                    DeviceTypeSelectedItem = DeviceTypeSource.ElementAt(i);
                    return;
                }
            }
            DeviceTypeSelectedItem = null;
        }

        /// <summary>
        /// For each port parameter the driver stores, this parses it into the cached list, checks
        /// the matching items and picks the default. A null stored value leaves that parameter's
        /// checks cleared and its default selection as it was.
        /// </summary>
        private void SetupPortParametersSelectedItems(DriverItem driverGeneralData)
        {
            // Set general combobox selected default item and then default port config editor combobox source data

            // baud rate
            if (driverGeneralData.BaudRate != null)
            {
                _defaultBaudRate = _mainViewModel.GetPortParametersList(driverGeneralData.BaudRate);
                SetupPortParamsCheckedItems(_defaultBaudRate, BaudRateCheckSource);
                // The default is the check-source item whose Key matches a parsed entry flagged
                // IsChecked; it is null when no entry is flagged or matched.
                DefaultBaudRateSelectedItem = GetDefaultPortParameterSelected(_defaultBaudRate, BaudRateCheckSource);
            }

            // data bits
            if (driverGeneralData.DataBits != null)
            {
                _defaultDataBits = _mainViewModel.GetPortParametersList(driverGeneralData.DataBits);
                SetupPortParamsCheckedItems(_defaultDataBits, DataBitsCheckSource);
                DefaultDataBitsSelectedItem = GetDefaultPortParameterSelected(_defaultDataBits, DataBitsCheckSource);
            }

            // parity
            if (driverGeneralData.Parity != null)
            {
                _defaultParity = _mainViewModel.GetPortParametersList(driverGeneralData.Parity);
                SetupPortParamsCheckedItems(_defaultParity, ParityCheckSource);
                DefaultParitySelectedItem = GetDefaultPortParameterSelected(_defaultParity, ParityCheckSource);
            }

            // stop bits
            if (driverGeneralData.StopBit != null)
            {
                _defaultStopBit = _mainViewModel.GetPortParametersList(driverGeneralData.StopBit);
                SetupPortParamsCheckedItems(_defaultStopBit, StopBitsCheckSource);
                DefaultStopBitsSelectedItem = GetDefaultPortParameterSelected(_defaultStopBit, StopBitsCheckSource);
            }
        }

        /// <summary>
        /// In general panel, default port config combobox ActualSource generated based on drivers and user parameter ListSource selections.
        /// And selected item generated from drivers portparameters which have "default" as string 
        /// </summary>
        private void UpdateDefaultPortParameterCheckedItems()
        {
            // baud rate
            SetDefaultPortParamsSource(BaudRateCheckSource, DefaultBaudRateOptionList);
            // The default is picked again only when the cached list exists and at least one entry
            // has non-null Data. Otherwise the current default selection stays as it is, even if
            // that item was just removed from the option list.
            if (_defaultBaudRate != null)
            {
                if (_defaultBaudRate.FirstOrDefault(e => e.Data != null) != null)
                {
                    DefaultBaudRateSelectedItem = GetDefaultPortParameterSelected(_defaultBaudRate, BaudRateCheckSource);
                }
            }

            // data bits
            SetDefaultPortParamsSource(DataBitsCheckSource, DefaultDataBitsOptionList);
            if (_defaultDataBits != null)
            {
                if (_defaultDataBits.FirstOrDefault(e => e.Data != null) != null)
                {
                    DefaultDataBitsSelectedItem = GetDefaultPortParameterSelected(_defaultDataBits, DataBitsCheckSource);
                }
            }

            // parity
            SetDefaultPortParamsSource(ParityCheckSource, DefaultParityOptionList);
            if (_defaultParity != null)
            {
                if (_defaultParity.FirstOrDefault(e => e.Data != null) != null) 
                {
                    DefaultParitySelectedItem = GetDefaultPortParameterSelected(_defaultParity, ParityCheckSource);
                }
            }

            // stop bits
            SetDefaultPortParamsSource(StopBitsCheckSource, DefaultStopBitsOptionList);
            if (_defaultStopBit != null)
            {
                if (_defaultStopBit.FirstOrDefault(e => e.Data != null) != null)
                {
                    DefaultStopBitsSelectedItem = GetDefaultPortParameterSelected(_defaultStopBit, StopBitsCheckSource);
                }
            }

        }

        /// <summary>
        /// Common method for checked items of general grid port param editors.
        /// portParamList: driver selected port params list, has "default" string values for the default items
        /// portListSource: user selectactually general panel general grid source
        /// </summary>
        /// <param name="portParamList"></param>
        /// <param name="portListSource"></param>
        private void SetupPortParamsCheckedItems(IEnumerable<PanelInputItem> portParamList, AsyncObservableCollection<PanelInputItem> portListSource)
        {
            //// Set ListSource (actual source for default port param editor ListSource)
            foreach (var item in portParamList.Join(portListSource, portPar => portPar.Key, portSrc => portSrc.Key, (portPar, portSrc) => portSrc))
            {
                // The join on Key yields each check-source item whose Key equals the Key of some
                // driver entry; an entry with no matching item is skipped. Items are only checked
                // here, never unchecked, so ResetCheckSourceData must run first.
                item.IsChecked = true;
            }
        }

        /// <summary>
        /// Makes defaultPortList mirror the checked items of portListSource: checked items missing
        /// from it are appended, and unchecked ones are removed. Because items are appended, an
        /// item checked later is placed after existing entries even if it comes earlier in the
        /// check source.
        /// </summary>
        private void SetDefaultPortParamsSource(AsyncObservableCollection<PanelInputItem> portListSource, AsyncObservableCollection<PanelInputItem> defaultPortList)
        {
            foreach (var item in portListSource)
            {
                if (item.IsChecked)
                {
                    if (!defaultPortList.Contains(item))
                    {
                        defaultPortList.Add(item);
                    }
                }
                else
                {
                    if (defaultPortList.Contains(item))
                    {
                        defaultPortList.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the check-source item whose driver entry is flagged IsChecked, matched by Key.
        /// When several are flagged, the first in portParamList order wins, because Join keeps the
        /// outer order. Null results when none is flagged or matched. For example, driver entries
        /// keyed A and B with only B flagged return the check-source item keyed B.
        /// </summary>
        private PanelInputItem GetDefaultPortParameterSelected(IEnumerable<PanelInputItem> portParamList, AsyncObservableCollection<PanelInputItem> portListSource)
        {
            var query = portParamList.Join(portListSource, portPar => portPar.Key, portSrc => portSrc.Key, (portPar, portSrc) => new
                {
                    portPar,
                    portSrc
                })
                .Where(a => a.portPar.IsChecked).Select(a => a.portSrc);

            var defaultPortParamSelected = query.FirstOrDefault();
            if (defaultPortParamSelected != null)
            {
                return defaultPortParamSelected;
            }
            else
            {
                return null;
            };
        }

        /// <summary>
        /// Rebuilds the default option lists from the current checks and picks defaults again from
        /// the cached driver lists; it does not reread the driver.
        /// </summary>
        public void OnSelectedItem()
        {
            UpdateDefaultPortParameterCheckedItems();
        }

        public void OnSelectionChanged()
        {
        }
        #endregion // Methods
        #endregion // Public

        #region Private

        #region Methods
        // DriverItemMng symbols cleared when converted to JSON-string. This method returns them.
        private string GetDeviceTypeLocalization(IdTypeLabelEnum devType)
        {
            // Maps a device type to its display label. Inverter gets a fixed unlocalized text, and
            // any value without a case gets an empty label.
            switch (devType)
            {
                case IdTypeLabelEnum.EnergyMeter:
                    return DriverEditorWindow.GeneralDeviceTypeEnergyMeter.Localize();
                case IdTypeLabelEnum.EnergyAnalizer:
                    return DriverEditorWindow.GeneralDeviceTypeEnergyAnalizer.Localize();
                case IdTypeLabelEnum.PowerQualityAnalizer:
                    return DriverEditorWindow.GeneralDeviceTypePowerQualityAnalizer.Localize();
                case IdTypeLabelEnum.MultifunctionMeter:
                    return DriverEditorWindow.GeneralDeviceTypeMultifunctionMeter.Localize();
                case IdTypeLabelEnum.QuickFitEnergyMeter:
                    return DriverEditorWindow.GeneralDeviceTypeQuickFitEnergyMeter.Localize();
                case IdTypeLabelEnum.RetroFitEnergyMeter:
                    return DriverEditorWindow.GeneralDeviceTypeRetroFitEnergyMeter.Localize();
                case IdTypeLabelEnum.PowerTransducer:
                    return DriverEditorWindow.GeneralDeviceTypePowerTransducer.Localize();
                case IdTypeLabelEnum.DCEnergyMeter:
                    return DriverEditorWindow.GeneralDeviceTypeDCEnergyMeter.Localize();
                case IdTypeLabelEnum.BranchCircuitMeter:
                    return DriverEditorWindow.GeneralDeviceTypeBranchCircuitMeter.Localize();
                case IdTypeLabelEnum.Generic:
                    return DriverEditorWindow.GeneralDeviceTypeGeneric.Localize();
                case IdTypeLabelEnum.Inverter:
                    return "Inverter";
                case IdTypeLabelEnum.Digital:
                    return DriverEditorWindow.GeneralDeviceTypeDigital.Localize();
                default:
                    return string.Empty;
            }
        }

        // DriverItemMng symbols cleared when converted to JSON-string. This method returns them.
        private string GetSlaveAddressTypeLocalization(SLAVE_ADDR_TYPE slvAddrType)
        {
            // Any slave address type without a case gets an empty label in the combo.
            switch (slvAddrType)
            {
                case SLAVE_ADDR_TYPE.FIX:
                    return DriverEditorWindow.GeneralAddressTypeFixed.Localize();
                case SLAVE_ADDR_TYPE.COSECUTIVE:
                    return DriverEditorWindow.GeneralAddressTypeConsecutive.Localize();
                case SLAVE_ADDR_TYPE.FREE:
                    return DriverEditorWindow.GeneralAddressTypeFree.Localize();
                case SLAVE_ADDR_TYPE.MASTER_SLAVE:
                    return DriverEditorWindow.GeneralAddressTypeMasterSlave.Localize();
                default:
                    return string.Empty;
            }
        }

        // DriverItemMng symbols cleared when converted to JSON-string. This method returns them.
        private string GetParityLocalization(ParityEnum parity)
        {
            // Only None, Even and Odd get localized labels; any other parity value is shown with
            // an empty label but still keeps its description as Key.
            switch (parity)
            {
                case ParityEnum.None:
                    return DriverEditorWindow.GeneralParityNone.Localize();
                case ParityEnum.Even:
                    return DriverEditorWindow.GeneralParityEven.Localize();                
                case ParityEnum.Odd:
                    return DriverEditorWindow.GeneralParityOdd.Localize();
                default:
                    return string.Empty;
            }
        }
        #endregion
        #endregion
    }
}
