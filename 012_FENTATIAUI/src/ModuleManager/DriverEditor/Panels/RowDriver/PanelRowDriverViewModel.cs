/*
 * Backs the driver-level panel of the driver editor by mirroring the fields of one
 * DriverEditorRowDriver as bindable properties that raise a change notification on each edit.
 * OnReload resolves the row from ViewModelRow, copies every field into the properties, and then
 * builds the flag editors and range editors that receive this instance. OnUpdateDetails refreshes
 * only the name. Many setters write the new value straight back into the held row, so _row is
 * shared state that one of those two overrides must assign before such a setter runs. The
 * constructor fills the fixed choice lists, and the port loaded on reload decides whether the RTU
 * or TCP/IP settings are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Dispatcher.Library;
using DevExpress.Xpf.Core;
using NLog;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.ModbusDriverEditor;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver.FlagEditor;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver.RangeEditor;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver
{
    /// <summary>
    /// Derives from PanelRowViewModel, which supplies ViewModelRow, OnPropertyChanged and the
    /// OnReload and OnUpdateDetails hooks overridden below.
    /// </summary>
    public class PanelRowDriverViewModel : PanelRowViewModel
    {
        /// <summary>
        /// Row being edited, held as the driver-specific type. It is null before the first reload,
        /// and also after a reload whose row is of another type. The write-through setters below
        /// read it directly.
        /// </summary>
        private DriverEditorRowDriver _row;

        private bool _flayoutHelpIsOpen;
        public bool FlayoutHelpIsOpen
        {
            get
            {
                return _flayoutHelpIsOpen;
            }
            set
            {
                if (_flayoutHelpIsOpen == value)
                {
                    return;
                }
                _flayoutHelpIsOpen = value;
                OnPropertyChanged("FlayoutHelpIsOpen");
            }
        }

        private ImageSource _flayoutHelpImage;
        public ImageSource FlayoutHelpImage
        {
            get
            {
                return _flayoutHelpImage;
            }
            set
            {
                // object.Equals falls back to reference equality unless the image type overrides
                // Equals, so assigning a different but equivalent image still counts as a change.
                if (object.Equals(_flayoutHelpImage, value))
                {
                    return;
                }
                _flayoutHelpImage = value;
                OnPropertyChanged("FlayoutHelpImage");
            }
        }

        /// <summary>
        /// Set from the row on reload and never written back by this class.
        /// </summary>
        private DriverInfo _driverInfo;
        public DriverInfo DriverInfo
        {
            get
            {
                return _driverInfo;
            }
            set
            {
                if (object.Equals(_driverInfo, value))
                {
                    return;
                }
                _driverInfo = value;
                OnPropertyChanged("DriverInfo");
            }
        }

        private string _Name;
        /// <summary>
        /// Write-through property: a changed name is stored here, pushed into _row.Name and then
        /// announced. The setter dereferences _row without a null check, so it needs a row to have
        /// been assigned first. The same holds for every other write-through setter except Notes.
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    _row.Name = _Name;
                    OnPropertyChanged("Name");
                }
            }
        }

        private float _Version;
        /// <summary>
        /// Compared with float inequality, so any different value, however small, is written to the
        /// row. A NaN compares unequal to itself and would be written and announced on every
        /// assignment.
        /// </summary>
        public float Version
        {
            get
            {
                return _Version;
            }
            set
            {
                if (_Version != value)
                {
                    _Version = value;
                    _row.Version = this.Version;
                    OnPropertyChanged("Version");
                }
            }
        }

        private string _Brand;
        /// <summary>
        /// Written to _row before the notification, like Name. The value is not checked against
        /// BrandNameList.
        /// </summary>
        public string Brand
        {
            get
            {
                return _Brand;
            }
            set
            {
                if (_Brand != value)
                {
                    _Brand = value;
                    _row.Brand = this.Brand;
                    OnPropertyChanged("Brand");
                }
            }
        }

        private IList<string> _brandNameList;
        /// <summary>
        /// Choices offered for Brand. The constructor starts it as an empty list, and every reload
        /// replaces it with a list built from Drivers.GetBrandNames().
        /// </summary>
        public IList<string> BrandNameList
        {
            get
            {
                return _brandNameList;
            }
            set
            {
                if (object.Equals(_brandNameList, value))
                {
                    return;
                }
                _brandNameList = value;
                OnPropertyChanged("BrandNameList");
            }
        }

        private int _category;
        /// <summary>
        /// Key into CategoryList. Unlike Name and Brand, a change is only announced and never
        /// written to _row, so the row keeps the value it was loaded with.
        /// </summary>
        public int Category
        {
            get
            {
                return _category;
            }
            set
            {
                if (_category == value)
                {
                    return;
                }
                _category = value;
                OnPropertyChanged("Category");
            }
        }

        private IDictionary<int, string> _categoryList;
        public IDictionary<int, string> CategoryList
        {
            get
            {
                return _categoryList;
            }
            set
            {
                if (object.Equals(_categoryList, value))
                {
                    return;
                }
                _categoryList = value;
                OnPropertyChanged("CategoryList");
            }
        }

        private int _portKey;
        /// <summary>
        /// Protocol key loaded from the row, and not written back. PortLabel and the RTU/TCP
        /// visibilities are computed from it only in OnReload, so setting it at any other time
        /// leaves them unchanged.
        /// </summary>
        public int PortKey
        {
            get
            {
                return _portKey;
            }
            set
            {
                if (_portKey == value)
                {
                    return;
                }
                _portKey = value;
                OnPropertyChanged("PortKey");
            }
        }

        private string _portLabel;
        public string PortLabel
        {
            get
            {
                return _portLabel;
            }
            set
            {
                // Ordinal comparison, so labels that differ only in case still count as a change.
                if (string.Equals(_portLabel, value, StringComparison.Ordinal))
                {
                    return;
                }
                _portLabel = value;
                OnPropertyChanged("PortLabel");
            }
        }

        private IDictionary<int, string> _portList;
        public IDictionary<int, string> PortList
        {
            get
            {
                return _portList;
            }
            set
            {
                if (object.Equals(_portList, value))
                {
                    return;
                }
                _portList = value;
                OnPropertyChanged("PortList");
            }
        }

        private string _Date;
        /// <summary>
        /// Display text built from the row's date in OnReload; edits here are not written back.
        /// </summary>
        public string Date
        {
            get
            {
                return _Date;
            }
            set
            {
                if (_Date != value)
                {
                    _Date = value;
                    OnPropertyChanged("Date");
                }
            }
        }

        private string _notesText;
        /// <summary>
        /// Private backing property for Notes. A change raises notifications for both "Notes" and
        /// "_Notes", so one edit through the public Notes setter announces "Notes" twice: once here
        /// and once in that setter.
        /// </summary>
        private string _Notes
        {
            get
            {
                return _notesText;
            }
            set
            {
                if (string.Equals(_notesText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _notesText = value;
                OnPropertyChanged("Notes");
                OnPropertyChanged("_Notes");
            }
        }
        public string Notes
        {
            get
            {
                return _Notes;
            }
            set
            {
                if (_Notes != value)
                {
                    _Notes = value;
                    // Notes is the only write-through setter that checks _row for null. It can
                    // therefore be assigned before any row is loaded, and the value is then kept
                    // only in this view model.
                    if (_row != null)
                    {
                        _row.Notes = this.Notes;
                    }
                    OnPropertyChanged("Notes");
                }
            }
        }

        private bool _notesVisibleValue;
        /// <summary>
        /// Private backing property for NotesVisible, announcing both names in the same way as
        /// _Notes.
        /// </summary>
        private bool _NotesVisible
        {
            get
            {
                return _notesVisibleValue;
            }
            set
            {
                if (_notesVisibleValue == value)
                {
                    return;
                }
                _notesVisibleValue = value;
                OnPropertyChanged("NotesVisible");
                OnPropertyChanged("_NotesVisible");
            }
        }
        /// <summary>
        /// Toggles the notes area. A change sets NotesVisibility and NotesImage in step with it:
        /// true gives Visible with the up arrow, and false gives Collapsed with the down arrow. The
        /// false case matches the state set by the field initializer and the constructor.
        /// </summary>
        public bool NotesVisible
        {
            get
            {
                return _NotesVisible;
            }
            set
            {
                if (_NotesVisible != value)
                {
                    _NotesVisible = value;
                    NotesVisibility = NotesVisible ? Visibility.Visible : Visibility.Collapsed;
                    NotesImage = NotesVisible ? NotesImageArrowUp : NotesImageArrowDown;
                    // These three notifications repeat ones already raised by the setters called
                    // above, so bindings see each of these properties announced twice.
                    OnPropertyChanged("NotesVisible");
                    OnPropertyChanged("NotesVisibility");
                    OnPropertyChanged("NotesImage");
                }
            }
        }

        /// <summary>
        /// Starts Collapsed to agree with NotesVisible being false at construction.
        /// </summary>
        private Visibility _notesVisibility = Visibility.Collapsed;
        public Visibility NotesVisibility
        {
            get
            {
                return _notesVisibility;
            }
            set
            {
                if (_notesVisibility == value)
                {
                    return;
                }
                _notesVisibility = value;
                OnPropertyChanged("NotesVisibility");
            }
        }

        private ImageSource _notesImage;
        public ImageSource NotesImage
        {
            get
            {
                return _notesImage;
            }
            set
            {
                if (object.Equals(_notesImage, value))
                {
                    return;
                }
                _notesImage = value;
                OnPropertyChanged("NotesImage");
            }
        }

        /// <summary>
        /// Calls ObjManager.LoadImage on every read; nothing is cached in this class, so each
        /// NotesVisible change requests the image again.
        /// </summary>
        private ImageSource NotesImageArrowUp
        {
            get
            {
                return ObjManager.LoadImage("Command/ArrowUp.svg");
            }
        }

        private ImageSource NotesImageArrowDown
        {
            get
            {
                return ObjManager.LoadImage("Command/ArrowDown.svg");
            }
        }

        private string _BaudFlags;
        /// <summary>
        /// Announced first and then copied into _row.BaudFlags, so a handler of the notification
        /// still finds the old value in the row.
        /// </summary>
        public string BaudFlags
        {
            get
            {
                return _BaudFlags;
            }
            set
            {
                if (_BaudFlags != value)
                {
                    _BaudFlags = value;
                    OnPropertyChanged("BaudFlags");
                    _row.BaudFlags = BaudFlags;
                }
            }
        }

        private FlagEditorContent _baudEditorContent;
        /// <summary>
        /// Editor for BaudFlags. OnReload builds a new instance with the key "baud" and a reference
        /// to this view model, replacing the previous one.
        /// </summary>
        public FlagEditorContent BaudEditorContent
        {
            get
            {
                return _baudEditorContent;
            }
            set
            {
                if (object.Equals(_baudEditorContent, value))
                {
                    return;
                }
                _baudEditorContent = value;
                OnPropertyChanged("BaudEditorContent");
            }
        }

        private string _ParityFlags;
        /// <summary>
        /// Same order as BaudFlags: announced first, then copied into _row.ParityFlags.
        /// </summary>
        public string ParityFlags
        {
            get
            {
                return _ParityFlags;
            }
            set
            {
                if (_ParityFlags != value)
                {
                    _ParityFlags = value;
                    OnPropertyChanged("ParityFlags");
                    _row.ParityFlags = ParityFlags;
                }
            }
        }

        private FlagEditorContent _parityEditorContent;
        public FlagEditorContent ParityEditorContent
        {
            get
            {
                return _parityEditorContent;
            }
            set
            {
                if (object.Equals(_parityEditorContent, value))
                {
                    return;
                }
                _parityEditorContent = value;
                OnPropertyChanged("ParityEditorContent");
            }
        }

        private string _DataBitFlags;
        /// <summary>
        /// Same order as BaudFlags: announced first, then copied into _row.DataBitFlags.
        /// </summary>
        public string DataBitFlags
        {
            get
            {
                return _DataBitFlags;
            }
            set
            {
                if (_DataBitFlags != value)
                {
                    _DataBitFlags = value;
                    OnPropertyChanged("DataBitFlags");
                    _row.DataBitFlags = DataBitFlags;
                }
            }
        }

        private FlagEditorContent _dataBitEditorContent;
        public FlagEditorContent DataBitEditorContent
        {
            get
            {
                return _dataBitEditorContent;
            }
            set
            {
                if (object.Equals(_dataBitEditorContent, value))
                {
                    return;
                }
                _dataBitEditorContent = value;
                OnPropertyChanged("DataBitEditorContent");
            }
        }

        private string _StopBitFlags;
        /// <summary>
        /// Same order as BaudFlags: announced first, then copied into _row.StopBitFlags.
        /// </summary>
        public string StopBitFlags
        {
            get
            {
                return _StopBitFlags;
            }
            set
            {
                if (_StopBitFlags != value)
                {
                    _StopBitFlags = value;
                    OnPropertyChanged("StopBitFlags");
                    _row.StopBitFlags = StopBitFlags;
                }
            }
        }

        private FlagEditorContent _stopBitEditorContent;
        public FlagEditorContent StopBitEditorContent
        {
            get
            {
                return _stopBitEditorContent;
            }
            set
            {
                if (object.Equals(_stopBitEditorContent, value))
                {
                    return;
                }
                _stopBitEditorContent = value;
                OnPropertyChanged("StopBitEditorContent");
            }
        }

        private int _addressType;
        /// <summary>
        /// Key into AddressTypeList, whose keys are 0, 1 and 2 as filled in the constructor. It is
        /// loaded from the row but, unlike AddressSize, never written back.
        /// </summary>
        public int AddressType
        {
            get
            {
                return _addressType;
            }
            set
            {
                if (_addressType == value)
                {
                    return;
                }
                _addressType = value;
                OnPropertyChanged("AddressType");
            }
        }

        private IDictionary<int, string> _addressTypeList;
        public IDictionary<int, string> AddressTypeList
        {
            get
            {
                return _addressTypeList;
            }
            set
            {
                if (object.Equals(_addressTypeList, value))
                {
                    return;
                }
                _addressTypeList = value;
                OnPropertyChanged("AddressTypeList");
            }
        }

        private int _AddressSize;
        /// <summary>
        /// Key into AddressSizeList, whose keys are the integer values of the two
        /// ADDRESS_MAPPING_MODE members. It is written to _row after the notification.
        /// </summary>
        public int AddressSize
        {
            get
            {
                return _AddressSize;
            }
            set
            {
                if (_AddressSize != value)
                {
                    _AddressSize = value;
                    OnPropertyChanged("AddressSize");
                    _row.AddressSize = AddressSize;
                }
            }
        }

        private IDictionary<int, string> _addressSizeList;
        public IDictionary<int, string> AddressSizeList
        {
            get
            {
                return _addressSizeList;
            }
            set
            {
                if (object.Equals(_addressSizeList, value))
                {
                    return;
                }
                _addressSizeList = value;
                OnPropertyChanged("AddressSizeList");
            }
        }

        private int _AddressMin;
        /// <summary>
        /// The value goes to _row as given; no comparison with AddressMax or with the Modbus bounds
        /// happens here.
        /// </summary>
        public int AddressMin
        {
            get
            {
                return _AddressMin;
            }
            set
            {
                if (_AddressMin != value)
                {
                    _AddressMin = value;
                    OnPropertyChanged("AddressMin");
                    _row.AddressMin = AddressMin;
                }
            }
        }

        private int _AddressMax;
        /// <summary>
        /// As with AddressMin, the value goes to _row as given, with no comparison against
        /// AddressMin or MaxModbusAddress.
        /// </summary>
        public int AddressMax
        {
            get
            {
                return _AddressMax;
            }
            set
            {
                if (_AddressMax != value)
                {
                    _AddressMax = value;
                    OnPropertyChanged("AddressMax");
                    _row.AddressMax = AddressMax;
                }
            }
        }

        private int _minModbusAddress;
        /// <summary>
        /// Lower bound, set to 1 by the constructor. This class never changes it and never writes
        /// it to the row; it is exposed for binding together with MaxModbusAddress.
        /// </summary>
        public int MinModbusAddress
        {
            get
            {
                return _minModbusAddress;
            }
            set
            {
                if (_minModbusAddress == value)
                {
                    return;
                }
                _minModbusAddress = value;
                OnPropertyChanged("MinModbusAddress");
            }
        }

        private int _maxModbusAddress;
        public int MaxModbusAddress
        {
            get
            {
                return _maxModbusAddress;
            }
            set
            {
                if (_maxModbusAddress == value)
                {
                    return;
                }
                _maxModbusAddress = value;
                OnPropertyChanged("MaxModbusAddress");
            }
        }

        private RangeData _responseTimeout;
        /// <summary>
        /// Range object taken from the row on reload. The setter only replaces the reference, so
        /// edits to the object's contents bypass it and are not announced here. Its editor is
        /// CommunicationTimeoutContent, which is not named after it.
        /// </summary>
        public RangeData ResponseTimeout
        {
            get
            {
                return _responseTimeout;
            }
            set
            {
                if (object.Equals(_responseTimeout, value))
                {
                    return;
                }
                _responseTimeout = value;
                OnPropertyChanged("ResponseTimeout");
            }
        }

        private RangeEditorViewModel _communicationTimeoutContent;
        /// <summary>
        /// Range editor built in OnReload around ResponseTimeout and labelled with the general
        /// timeout text.
        /// </summary>
        public RangeEditorViewModel CommunicationTimeoutContent
        {
            get
            {
                return _communicationTimeoutContent;
            }
            set
            {
                if (object.Equals(_communicationTimeoutContent, value))
                {
                    return;
                }
                _communicationTimeoutContent = value;
                OnPropertyChanged("CommunicationTimeoutContent");
            }
        }

        private RangeData _nextFrameDelay;
        /// <summary>
        /// Paired with NextFrameDelayEditorContent, which OnReload builds around this same object.
        /// </summary>
        public RangeData NextFrameDelay
        {
            get
            {
                return _nextFrameDelay;
            }
            set
            {
                if (object.Equals(_nextFrameDelay, value))
                {
                    return;
                }
                _nextFrameDelay = value;
                OnPropertyChanged("NextFrameDelay");
            }
        }

        private RangeEditorViewModel _nextFrameDelayEditorContent;
        public RangeEditorViewModel NextFrameDelayEditorContent
        {
            get
            {
                return _nextFrameDelayEditorContent;
            }
            set
            {
                if (object.Equals(_nextFrameDelayEditorContent, value))
                {
                    return;
                }
                _nextFrameDelayEditorContent = value;
                OnPropertyChanged("NextFrameDelayEditorContent");
            }
        }

        private RangeData _slaveChangeDelay;
        /// <summary>
        /// Paired with SlaveChangeDelayContent, which OnReload builds around this same object.
        /// </summary>
        public RangeData SlaveChangeDelay
        {
            get
            {
                return _slaveChangeDelay;
            }
            set
            {
                if (object.Equals(_slaveChangeDelay, value))
                {
                    return;
                }
                _slaveChangeDelay = value;
                OnPropertyChanged("SlaveChangeDelay");
            }
        }

        private RangeEditorViewModel _slaveChangeDelayContent;
        public RangeEditorViewModel SlaveChangeDelayContent
        {
            get
            {
                return _slaveChangeDelayContent;
            }
            set
            {
                if (object.Equals(_slaveChangeDelayContent, value))
                {
                    return;
                }
                _slaveChangeDelayContent = value;
                OnPropertyChanged("SlaveChangeDelayContent");
            }
        }

        private RangeData _frameReplayDelay;
        /// <summary>
        /// Paired with FrameReplayDelayContent, which OnReload builds around this same object.
        /// </summary>
        public RangeData FrameReplayDelay
        {
            get
            {
                return _frameReplayDelay;
            }
            set
            {
                if (object.Equals(_frameReplayDelay, value))
                {
                    return;
                }
                _frameReplayDelay = value;
                OnPropertyChanged("FrameReplayDelay");
            }
        }

        private RangeEditorViewModel _frameReplayDelayContent;
        public RangeEditorViewModel FrameReplayDelayContent
        {
            get
            {
                return _frameReplayDelayContent;
            }
            set
            {
                if (object.Equals(_frameReplayDelayContent, value))
                {
                    return;
                }
                _frameReplayDelayContent = value;
                OnPropertyChanged("FrameReplayDelayContent");
            }
        }

        private RangeData _connectionTimeout;
        /// <summary>
        /// Paired with ConnectionTimeoutContent, which OnReload builds around this same object.
        /// </summary>
        public RangeData ConnectionTimeout
        {
            get
            {
                return _connectionTimeout;
            }
            set
            {
                if (object.Equals(_connectionTimeout, value))
                {
                    return;
                }
                _connectionTimeout = value;
                OnPropertyChanged("ConnectionTimeout");
            }
        }

        private RangeEditorViewModel _connectionTimeoutContent;
        public RangeEditorViewModel ConnectionTimeoutContent
        {
            get
            {
                return _connectionTimeoutContent;
            }
            set
            {
                if (object.Equals(_connectionTimeoutContent, value))
                {
                    return;
                }
                _connectionTimeoutContent = value;
                OnPropertyChanged("ConnectionTimeoutContent");
            }
        }

        private RangeData _reConnectionTimeout;
        /// <summary>
        /// Paired with ReConnectionTimeoutContent, which OnReload builds around this same object.
        /// </summary>
        public RangeData ReConnectionTimeout
        {
            get
            {
                return _reConnectionTimeout;
            }
            set
            {
                if (object.Equals(_reConnectionTimeout, value))
                {
                    return;
                }
                _reConnectionTimeout = value;
                OnPropertyChanged("ReConnectionTimeout");
            }
        }

        private RangeEditorViewModel _reConnectionTimeoutContent;
        public RangeEditorViewModel ReConnectionTimeoutContent
        {
            get
            {
                return _reConnectionTimeoutContent;
            }
            set
            {
                if (object.Equals(_reConnectionTimeoutContent, value))
                {
                    return;
                }
                _reConnectionTimeoutContent = value;
                OnPropertyChanged("ReConnectionTimeoutContent");
            }
        }

        private int _FrameLenghtMax;
        /// <summary>
        /// Spelled to match _row.FrameLenghtMax, to which it is written after the notification.
        /// </summary>
        public int FrameLenghtMax
        {
            get
            {
                return _FrameLenghtMax;
            }
            set
            {
                if (_FrameLenghtMax != value)
                {
                    _FrameLenghtMax = value;
                    OnPropertyChanged("FrameLenghtMax");
                    _row.FrameLenghtMax = this.FrameLenghtMax;
                }
            }
        }

        private int _FrameRepetition;
        public int FrameRepetition
        {
            get
            {
                return _FrameRepetition;
            }
            set
            {
                if (_FrameRepetition != value)
                {
                    _FrameRepetition = value;
                    OnPropertyChanged("FrameRepetition");
                    _row.FrameRepetition = this.FrameRepetition;
                }
            }
        }

        private bool _FrameOptimization;
        /// <summary>
        /// Written to _row after the notification, like the other frame settings.
        /// </summary>
        public bool FrameOptimization
        {
            get
            {
                return _FrameOptimization;
            }
            set
            {
                if (_FrameOptimization != value)
                {
                    _FrameOptimization = value;
                    OnPropertyChanged("FrameOptimization");
                    _row.FrameOptimization = this.FrameOptimization;
                }
            }
        }

        /// <summary>
        /// Public entry point that marks the editor as having unsaved data. Both null-conditional
        /// steps make it a no-op when no driver row is held or when the row returns no editor view
        /// model.
        /// </summary>
        public void RangeDataChanged(string propertyName)
        {
            _row?.GetViewModelEditor()?.SetDataNotSaved();
        }

        private Visibility _visibilityModbusRtu;
        /// <summary>
        /// The default Visibility value is Visible, so both the RTU and TCP/IP groups show until
        /// OnReload picks one.
        /// </summary>
        public Visibility VisibilityModbusRtu
        {
            get
            {
                return _visibilityModbusRtu;
            }
            set
            {
                if (_visibilityModbusRtu == value)
                {
                    return;
                }
                _visibilityModbusRtu = value;
                OnPropertyChanged("VisibilityModbusRtu");
            }
        }
        private Visibility _visibilityModbusTcpIp;
        public Visibility VisibilityModbusTcpIp
        {
            get
            {
                return _visibilityModbusTcpIp;
            }
            set
            {
                if (_visibilityModbusTcpIp == value)
                {
                    return;
                }
                _visibilityModbusTcpIp = value;
                OnPropertyChanged("VisibilityModbusTcpIp");
            }
        }

        private bool _groupDescriptionIsCollapsed;
        /// <summary>
        /// Collapse state of one panel group. All five group flags start false (expanded) and keep
        /// their state across reloads, because OnReload never touches them.
        /// </summary>
        public bool GroupDescriptionIsCollapsed
        {
            get
            {
                return _groupDescriptionIsCollapsed;
            }
            set
            {
                if (_groupDescriptionIsCollapsed == value)
                {
                    return;
                }
                _groupDescriptionIsCollapsed = value;
                OnPropertyChanged("GroupDescriptionIsCollapsed");
            }
        }

        private bool _groupRtuIsCollapsed;
        public bool GroupRtuIsCollapsed
        {
            get
            {
                return _groupRtuIsCollapsed;
            }
            set
            {
                if (_groupRtuIsCollapsed == value)
                {
                    return;
                }
                _groupRtuIsCollapsed = value;
                OnPropertyChanged("GroupRtuIsCollapsed");
            }
        }

        private bool _groupSlaveLimitsIsCollapsed;
        public bool GroupSlaveLimitsIsCollapsed
        {
            get
            {
                return _groupSlaveLimitsIsCollapsed;
            }
            set
            {
                if (_groupSlaveLimitsIsCollapsed == value)
                {
                    return;
                }
                _groupSlaveLimitsIsCollapsed = value;
                OnPropertyChanged("GroupSlaveLimitsIsCollapsed");
            }
        }

        private bool _groupTimingsIsCollapsed;
        public bool GroupTimingsIsCollapsed
        {
            get
            {
                return _groupTimingsIsCollapsed;
            }
            set
            {
                if (_groupTimingsIsCollapsed == value)
                {
                    return;
                }
                _groupTimingsIsCollapsed = value;
                OnPropertyChanged("GroupTimingsIsCollapsed");
            }
        }

        private bool _groupFrameRulesIsCollapsed;
        public bool GroupFrameRulesIsCollapsed
        {
            get
            {
                return _groupFrameRulesIsCollapsed;
            }
            set
            {
                if (_groupFrameRulesIsCollapsed == value)
                {
                    return;
                }
                _groupFrameRulesIsCollapsed = value;
                OnPropertyChanged("GroupFrameRulesIsCollapsed");
            }
        }

        /// <summary>
        /// Class constructor method.
        /// </summary>
        public PanelRowDriverViewModel()
            : base()
        {
            // Stays empty until the first reload replaces it.
            this.BrandNameList = new List<string>();

            // Keys are the integers stored in Category, paired with localized text. Key 10 is not
            // added, so a row whose category is 10 has no matching entry in this list.
            this.CategoryList = new Dictionary<int, string>();
            this.CategoryList.Add(0, Keys.DriverEditor.GeneralDeviceTypeEnergyMeter.Localize());
            this.CategoryList.Add(1, Keys.DriverEditor.GeneralDeviceTypeEnergyAnalizer.Localize());
            this.CategoryList.Add(2, Keys.DriverEditor.GeneralDeviceTypePowerQualityAnalizer.Localize());
            this.CategoryList.Add(3, Keys.DriverEditor.GeneralDeviceTypeMultifunctionMeter.Localize());
            this.CategoryList.Add(4, Keys.DriverEditor.GeneralDeviceTypeQuickFitEnergyMeter.Localize());
            this.CategoryList.Add(5, Keys.DriverEditor.GeneralDeviceTypeRetroFitEnergyMeter.Localize());
            this.CategoryList.Add(6, Keys.DriverEditor.GeneralDeviceTypePowerTransducer.Localize());
            this.CategoryList.Add(7, Keys.DriverEditor.GeneralDeviceTypeDCEnergyMeter.Localize());
            this.CategoryList.Add(8, Keys.DriverEditor.GeneralDeviceTypeBranchCircuitMeter.Localize());
            this.CategoryList.Add(9, Keys.DriverEditor.GeneralDeviceTypeGeneric.Localize());
            this.CategoryList.Add(11, Keys.DriverEditor.GeneralDeviceTypeDigital.Localize());

            // Localize runs once here, so these texts follow the language that is active when the
            // panel is created.
            this.AddressTypeList = new Dictionary<int, string>();
            this.AddressTypeList.Add(0, Keys.DriverEditor.GeneralAddressTypeFixed.Localize());
            this.AddressTypeList.Add(1, Keys.DriverEditor.GeneralAddressTypeConsecutive.Localize());
            this.AddressTypeList.Add(2, Keys.DriverEditor.GeneralAddressTypeFree.Localize());

            // Keys come from the enum values rather than literal numbers, so the row's AddressSize
            // has a matching entry only when it equals one of those values. Labels come from
            // GetDescription.
            this.AddressSizeList = new Dictionary<int, string>();
            this.AddressSizeList.Add((int)ADDRESS_MAPPING_MODE.SIZE_ONE, ADDRESS_MAPPING_MODE.SIZE_ONE.GetDescription());
            this.AddressSizeList.Add((int)ADDRESS_MAPPING_MODE.SIZE_TWO, ADDRESS_MAPPING_MODE.SIZE_TWO.GetDescription());

            // Exactly two ports. OnReload looks up the row's port in this dictionary and chooses
            // the visible group by the same two enum values.
            this.PortList = new Dictionary<int, string>();
            this.PortList.Add((int)PROTOCOL_TYPE.MODBUS_RTU, PROTOCOL_TYPE.MODBUS_RTU.GetDescription());
            this.PortList.Add((int)PROTOCOL_TYPE.MODBUS_TCP_IP, PROTOCOL_TYPE.MODBUS_TCP_IP.GetDescription());

            // Fixed bounds for binding; they are set only here.
            this.MinModbusAddress = 1;
            this.MaxModbusAddress = 255;

            // Without this line NotesImage would stay null, because NotesVisible starts false and
            // assigning false to it changes nothing.
            NotesImage = NotesImageArrowDown;
        }

        /// <summary>
        /// Light refresh that re-resolves the row and copies only its name. The cast result
        /// replaces _row even when it is null, so a row of another type clears it and the
        /// write-through setters then have no row to write to.
        /// </summary>
        protected override void OnUpdateDetails()
        {
            _row = this.ViewModelRow as DriverEditorRowDriver;
            if (_row == null)
            {
                return;
            }

            // Going through the Name setter writes the same name back into _row; the equality
            // check skips this when the name is already current.
            this.Name = _row.Name;
        }

        /// <summary>
        /// Full refresh, where the order matters. _row is assigned first because nearly every
        /// setter below writes into it. The range objects are loaded and tagged before the editors
        /// are built around them, and the visibilities are set last from the port.
        /// </summary>
        protected override void OnReload()
        {
            _row = this.ViewModelRow as DriverEditorRowDriver;
            if (_row == null)
            {
                return;
            }
            
            this.DriverInfo = _row.DriverInfo;

            this.Name = _row.Name;
            this.Version = _row.Version;

            this.Brand = _row.Brand;
            // ToList creates a new list each time, so the reference comparison in the setter
            // always sees a change and BrandNameList is announced on every reload.
            this.BrandNameList = Drivers.GetBrandNames().ToList();

            this.Category = _row.Category;

            this.PortKey = _row.Port;
            // The row's port must be one of the two keys added in the constructor; for any other
            // value the dictionary indexer throws KeyNotFoundException and the rest of the reload
            // is skipped.
            this.PortLabel = PortList[this.PortKey];

            // DriverDate is read as seconds since the Unix epoch. .DateTime drops the offset and
            // yields the UTC time with Kind Unspecified; for example, 86400 gives midnight one day
            // after the epoch. ToString then formats that time in the current culture, without
            // conversion to local time.
            var driverDate = DateTimeOffset.FromUnixTimeSeconds(_row.DriverItem.DriverDate).DateTime;
            this.Date = driverDate.ToString();

            // Loading through the setters writes each value back into the same row whenever it
            // differs from what this view model held before. The value written is the one just
            // read from that row.
            this.Notes = _row.Notes;
            this.BaudFlags = _row.BaudFlags;
            this.ParityFlags = _row.ParityFlags;
            this.DataBitFlags = _row.DataBitFlags;
            this.StopBitFlags = _row.StopBitFlags;

            this.AddressType = _row.AddressType;
            this.AddressSize = _row.AddressSize;
            this.AddressMin = _row.AddressMin;
            this.AddressMax = _row.AddressMax;

            // RangeData is a class, since its PropertyName is assigned through these properties
            // below. If the row returns null for any of the six ranges, those assignments throw
            // NullReferenceException.
            this.ResponseTimeout = _row.ResponseTimeout;
            this.NextFrameDelay = _row.NextFrameDelay;
            this.SlaveChangeDelay = _row.SlaveChangeDelay;
            this.FrameReplayDelay = _row.FrameReplayDelay;
            this.ConnectionTimeout = _row.ConnectionTimeout;
            this.ReConnectionTimeout = _row.ReConnectionTimeout;
            // Each range object is tagged with the name of the view-model property that holds it.
            this.ResponseTimeout.PropertyName = nameof(this.ResponseTimeout);
            this.NextFrameDelay.PropertyName = nameof(this.NextFrameDelay);
            this.SlaveChangeDelay.PropertyName = nameof(this.SlaveChangeDelay);
            this.FrameReplayDelay.PropertyName = nameof(this.FrameReplayDelay);
            this.ConnectionTimeout.PropertyName = nameof(this.ConnectionTimeout);
            this.ReConnectionTimeout.PropertyName = nameof(this.ReConnectionTimeout);

            this.FrameLenghtMax = _row.FrameLenghtMax;
            this.FrameRepetition = _row.FrameRepetition;
            this.FrameOptimization = _row.FrameOptimization;

            // The flag editors are rebuilt on every reload. Each gets a key string and this view
            // model, replacing the previous instances.
            BaudEditorContent = new FlagEditorContent("baud", this);
            ParityEditorContent = new FlagEditorContent("parity", this);
            DataBitEditorContent = new FlagEditorContent("dataBit", this);
            StopBitEditorContent = new FlagEditorContent("stopBit", this);

            // Each range editor wraps one of the range objects loaded above, along with a help
            // image and a localized caption. Because RangeData is a class, the editor and this
            // view model refer to the same instance.
            NextFrameDelayEditorContent = new RangeEditorViewModel(NextFrameDelay, this,
                ObjManager.LoadImage(@"Help/Dct/InterframeRate.svg"),
                Keys.DriverEditor.GeneralInterframeRate.Localize());

            // ResponseTimeout is wrapped by CommunicationTimeoutContent, the one pair whose
            // property names do not match.
            CommunicationTimeoutContent = new RangeEditorViewModel(ResponseTimeout, this,
                ObjManager.LoadImage(@"Help/Dct/DelayOnFrameRetry.svg"),
                Keys.DriverEditor.GeneralTimingsTimeout.Localize());

            SlaveChangeDelayContent = new RangeEditorViewModel(SlaveChangeDelay, this, 
                ObjManager.LoadImage(@"Help/Dct/DelayOnSlaveChange.svg"),
                Keys.DriverEditor.GeneralTimingsDelaySlaveChange.Localize());

            FrameReplayDelayContent = new RangeEditorViewModel(FrameReplayDelay, this, 
                ObjManager.LoadImage(@"Help/Dct/FrameTimeoutResponse.svg"),
                Keys.DriverEditor.GeneralTimingsDelayReply.Localize());

            ConnectionTimeoutContent = new RangeEditorViewModel(ConnectionTimeout, this, 
                ObjManager.LoadImage(@"Help/Dct/TCPConnectionTimeout.svg"),
                Keys.DriverEditor.GeneralTimingsTcpTimeout.Localize());
            ReConnectionTimeoutContent = new RangeEditorViewModel(ReConnectionTimeout, this, 
                ObjManager.LoadImage(@"Help/Dct/DelayOnTCPRe-Connection.svg"),
                Keys.DriverEditor.GeneralTimingsTcpReconnection.Localize());
            
            // Only the two keys from PortList reach this point, since the lookup above throws for
            // any other value. RTU shows the RTU group and hides TCP/IP, and TCP/IP does the
            // reverse.
            if (this.PortKey == (int)PROTOCOL_TYPE.MODBUS_RTU)
            {
                this.VisibilityModbusRtu = Visibility.Visible;
                this.VisibilityModbusTcpIp = Visibility.Collapsed;
            }
            else if (this.PortKey == (int)PROTOCOL_TYPE.MODBUS_TCP_IP)
            {
                this.VisibilityModbusRtu = Visibility.Collapsed;
                this.VisibilityModbusTcpIp = Visibility.Visible;
            }
        }

        /// <summary>
        /// Reads the ObjectTypeManager singleton on each access; this class uses it only to load
        /// images.
        /// </summary>
        protected IObjectTypeManager ObjManager => ObjectTypeManager.Instance;
    }
}
