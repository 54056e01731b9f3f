/*
 * View model used for both levels of a device/register tree. A row with DeviceId -1 is a device;
 * any other value is a register, which includes the default 0 of a new instance. A device keeps
 * child rows in Registers and derives IsPublished and HasError from them. A register keeps its own
 * flags and, through ModbusDevice, raises those properties on its parent when they change. Setters
 * ignore equal values and also raise the computed properties that depend on them, such as Length
 * and Type. Many setters are internal, so mapped data is filled only from inside this assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.ModBus
{
    public class ModbusDeviceRegisterViewModel : BaseViewModel
    {

        #region Private Properties
        /// <summary>
        /// Starts as an empty list rather than null, so a device's aggregate getters can call Any
        /// before Registers is assigned.
        /// </summary>
        private IList<ModbusDeviceRegisterViewModel> _registers = new List<ModbusDeviceRegisterViewModel>();
       
        #endregion

        /// <summary>
        /// The two labels are localized once, when the row is created.
        /// </summary>
        public ModbusDeviceRegisterViewModel()
        {
            LblIsDigital = FENTATIA.UI.Extensions.LocalizationExtensions.Localize(UILabels.IsDigital);
            LblIsAnalogue = FENTATIA.UI.Extensions.LocalizationExtensions.Localize(UILabels.IsAnalogue);
        }

        /// <summary>
        /// Returns null for register rows. The setter ignores values while the row is not a device,
        /// so DeviceId must be set to -1 before registers are assigned.
        /// </summary>
        public IList<ModbusDeviceRegisterViewModel> Registers
        {
            get
            {
                return IsDevice ? _registers : null;
            }

            set
            {
                if (Equals(_registers, value)) return;

                if (IsDevice)
                {
                    _registers = value;

                    // IsPublished and HasError on a device are aggregated from this list, so they
                    // are raised together with it.
                    OnPropertyChanged("IsPublished");
                    OnPropertyChanged("HasError");
                    OnPropertyChanged("Registers");
                }
            }
        }

        /// <summary>
        /// This and DevicePropertyNotVisibility are always opposite. Both are re-raised when
        /// DeviceId changes.
        /// </summary>
        public Visibility DevicePropertyVisibility
        {
            get
            {
                return IsDevice ? Visibility.Visible : Visibility.Collapsed;
            }

        }

        public Visibility DevicePropertyNotVisibility
        {
            get
            {
                return IsDevice ? Visibility.Collapsed : Visibility.Visible;
            }

        }

        private string _lblIsDigital;
        public string LblIsDigital
        {

            get
            {
                return _lblIsDigital;
            }

            set
            {
                if (_lblIsDigital != value)
                {
                    _lblIsDigital = value;
                    OnPropertyChanged("LblIsDigital");
                }
            }

        }

       private string _lblIsAnalogue;
        public string LblIsAnalogue
        {

            get
            {
                return _lblIsAnalogue;
            }

            set
            {
                if (_lblIsAnalogue != value)
                {
                    _lblIsAnalogue = value;
                    OnPropertyChanged("LblIsAnalogue");
                }
            }

        }


        #region Public Properties

        private int _assignedRegisterAddress;

        public int AssignedRegisterAddress
        {
            get
            {
                return _assignedRegisterAddress;
            }

            internal set
            {
                if (_assignedRegisterAddress == value) return;

                _assignedRegisterAddress = value;
                OnPropertyChanged("AssignedRegisterAddress");
            }
        }

        private int _numOfWords;

        public int NumOfWords
        {
            get
            {
                return _numOfWords;
            }

            internal set
            {
                if (_numOfWords == value) return;

                _numOfWords = value;
                // Length is built from NumOfWords, so it is raised as well.
                OnPropertyChanged("Length");
                OnPropertyChanged("NumOfWords");
            }
        }

        private string _nameBackup;

        /// <summary>
        /// Fallback used by the Name setter when a published row's name is cleared.
        /// </summary>
        public string NameBackup
        {
            get
            {
                return _nameBackup;
            }

            internal set
            {
                if (string.Equals(_nameBackup, value, StringComparison.Ordinal)) return;

                _nameBackup = value;

                OnPropertyChanged("NameBackup");
            }
        }

        private string _name;
        public string Name
        {

            get
            {
                return _name;
            }

            // On a published row, any new name is accepted, and null or empty is replaced by
            // NameBackup. Example: clearing "Pump1" with NameBackup "P1" stores "P1". On an
            // unpublished row, a name is stored only if the current one is empty; otherwise the
            // value is dropped.
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;

                if (IsPublished)
                {
                    if (_name != value)
                    {
                        _name = string.IsNullOrEmpty(value) ? NameBackup : value;
                        OnPropertyChanged("Name");
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(_name))
                    {
                        if (_name != value)
                        {
                            _name = value;
                            OnPropertyChanged("Name");
                        }

                    }
                    else
                    {
                        // Raising the event without a change makes bindings re-read the stored
                        // name, so the rejected edit disappears from the view.
                        OnPropertyChanged("Name");
                    }
                }


            }

        }

        private string _systemName;
        public string SystemName
        {

            get
            {
                return _systemName;
            }

            internal set
            {
                if (string.Equals(_systemName, value, StringComparison.Ordinal)) return;

                _systemName = value;
                OnPropertyChanged("SystemName");
            }

        }


        private bool _isPublished;
        public bool IsPublished
        {
            get
            {

                // A register counts as published only if its own flag and IsRowEnabled are both
                // true. A device is published if any of its registers is, and a device with no
                // registers is not.
                return IsRegister ? (_isPublished && IsRowEnabled) : Registers.Any(x => x.IsPublished);
            }

            set
            {
                if (_isPublished != value)
                {
                    _isPublished = value;
                    OnPropertyChanged("IsPublished");

                    // NotifyProperty is private but callable on another instance of the same
                    // class. This lets the parent device refresh its aggregated value.
                    if (ModbusDevice != null) ModbusDevice.NotifyProperty("IsPublished");
                }
            }
        }

        private bool _hasError;
        public bool HasError
        {
            get
            {
                // A register returns its own flag; a device reports an error if any of its
                // registers has one.
                return IsRegister ? _hasError : Registers.Any(x => x.HasError);
            }

            set
            {
                if (_hasError != value)
                {
                    _hasError = value;
                    OnPropertyChanged("HasError");

                    if (ModbusDevice != null) ModbusDevice.NotifyProperty("HasError");
                }
            }
        }

        /// <summary>
        /// Exists so that a register can raise PropertyChanged on its parent device instance.
        /// </summary>
        private void NotifyProperty(string nameProperty)
        {
            OnPropertyChanged(nameProperty);

        }

        private string _functionCode;
        public string FunctionCode
        {

            get
            {
                return _functionCode;
            }

            internal set
            {
                if (string.Equals(_functionCode, value, StringComparison.Ordinal)) return;

                _functionCode = value;
                // Type is derived from FunctionCode, so it is raised too.
                OnPropertyChanged("Type");
                OnPropertyChanged("FunctionCode");
            }

        }

        private string _dataType;
        public string DataType
        {

            get
            {
                return _dataType;
            }

            internal set
            {
                if (string.Equals(_dataType, value, StringComparison.Ordinal)) return;

                _dataType = value;
                // Length includes DataType, so it is raised too.
                OnPropertyChanged("Length");
                OnPropertyChanged("DataType");
            }

        }

        private double? _minValue;
        public double? MinValue
        {

            get
            {
                return _minValue;
            }

            internal set
            {
                if (Nullable.Equals(_minValue, value)) return;

                _minValue = value;
                OnPropertyChanged("MinValue");
            }

        }

        private double? _maxValue;
        public double? MaxValue
        {

            get
            {
                return _maxValue;
            }

            internal set
            {
                if (Nullable.Equals(_maxValue, value)) return;

                _maxValue = value;
                OnPropertyChanged("MaxValue");
            }

        }

        private string _multiplier;
        public string Multiplier
        {

            get
            {
                return _multiplier;
            }

            internal set
            {
                if (string.Equals(_multiplier, value, StringComparison.Ordinal)) return;

                _multiplier = value;
                OnPropertyChanged("Multiplier");
            }

        }

        private double? _error;
        public double? Error
        {

            get
            {
                return _error;
            }

            internal set
            {
                if (Nullable.Equals(_error, value)) return;

                _error = value;
                OnPropertyChanged("Error");
            }

        }

        private string _measureUnit;
        public string MeasureUnit
        {

            get
            {
                return _measureUnit;
            }

            set
            {
                if (string.Equals(_measureUnit, value, StringComparison.Ordinal)) return;

                _measureUnit = value;
                OnPropertyChanged("MeasureUnit");
            }

        }

        private bool _isDigital;
        public bool IsDigital
        {

            get
            {
                return _isDigital;
            }

            set
            {
                if (_isDigital != value)
                {
                    _isDigital = value;
                    OnPropertyChanged("IsDigital");
                }
            }

        }

        private bool _isRowEnabled;

        public bool IsRowEnabled
        {
            get
            {
                return _isRowEnabled;
            }

            set
            {
                if (_isRowEnabled != value)
                {
                    _isRowEnabled = value;
                    // A register's IsPublished depends on IsRowEnabled, so it is raised as well.
                    OnPropertyChanged("IsPublished");
                    OnPropertyChanged("IsRowEnabled");
                }
            }
        }

        private string _imagePath;
        public string ImagePath
        {

            get
            {
                return _imagePath;
            }

            set
            {
                if (string.Equals(_imagePath, value, StringComparison.Ordinal)) return;

                _imagePath = value;
                OnPropertyChanged("ImagePath");
            }

        }

        public string Length
        {
            get
            {
                // Example: DataType "Float" with NumOfWords 2 gives "Float (2) ", including the
                // trailing space.
                return $"{DataType} ({NumOfWords}) ";
            }
        }

        public string Type
        {
            get
            {
                // Puts a space before each uppercase letter from A to Z, then trims. Example:
                // "ReadHoldingRegisters" gives "Read Holding Registers". A null FunctionCode gives
                // an empty string.
                return FunctionCode != null ? System.Text.RegularExpressions.Regex.Replace(FunctionCode, "([A-Z])", " $1", System.Text.RegularExpressions.RegexOptions.Compiled).Trim() : string.Empty;
            }
        }

        /// <summary>
        /// Lets callers make bindings re-read a device's aggregated IsPublished. For register rows
        /// it does nothing.
        /// </summary>
        internal void RefreshIsPublished()
        {
            if (IsDevice) OnPropertyChanged("IsPublished");
        }

        private int? _virtualAddress;

        public int? VirtualAddress
        {
            get
            {
                return _virtualAddress;
            }

            internal set
            {
                if (Nullable.Equals(_virtualAddress, value)) return;

                _virtualAddress = value;
                OnPropertyChanged("VirtualAddress");
            }
        }

        private string _ipAddress;

        public string IpAddress
        {
            get
            {
                return _ipAddress;
            }

            set
            {
                if (string.Equals(_ipAddress, value, StringComparison.Ordinal)) return;

                _ipAddress = value;
                OnPropertyChanged("IpAddress");
            }
        }

        private int _port;

        public int Port
        {
            get
            {
                return _port;
            }

            set
            {
                if (_port == value) return;

                _port = value;
                OnPropertyChanged("Port");
            }
        }

        private string _modality;

        public string Modality
        {
            get
            {
                return _modality;
            }

            set
            {
                if (string.Equals(_modality, value, StringComparison.Ordinal)) return;

                _modality = value;
                OnPropertyChanged("Modality");
            }
        }

        private int _locationId;
        public int LocationId

        {
            get
            {
                return _locationId;
            }

            set
            {
                if (_locationId != value)
                {
                    _locationId = value;
                    OnPropertyChanged("LocationId");
                }
            }
        }

        private string _locationName;
        public string LocationName
        {

            get
            {
                return _locationName;
            }

            set
            {
                if (_locationName != value)
                {
                    _locationName = value;
                    OnPropertyChanged("LocationName");
                }
            }

        }
        private string _family;

        public string Family
        {
            get
            {
                return _family;
            }

            internal set
            {
                if (string.Equals(_family, value, StringComparison.Ordinal)) return;

                _family = value;
                OnPropertyChanged("Family");
            }
        }

        /// <summary>
        /// -1 is the marker for a device row; every other DeviceId, including the default 0, makes
        /// the row a register.
        /// </summary>
        public bool IsRegister
        {
            get
            {
                return DeviceId != -1;
            }
        }

        public bool IsDevice
        {
            get
            {
                return DeviceId == -1;
            }
        }

        private int _managerId;

        /// <summary>
        /// CheckCommand matches this against the InternalId of each register reported in error.
        /// </summary>
        public int ManagerId
        {
            get
            {
                return _managerId;
            }

            set
            {
                if (_managerId == value) return;

                _managerId = value;
                OnPropertyChanged("ManagerId");
            }
        }

        private int _deviceId;

        public int DeviceId
        {
            get
            {
                return _deviceId;
            }

            set
            {

                // Changing DeviceId can switch the row between device and register. It re-raises
                // every property that depends on that switch, including the aggregates and
                // visibilities.
                if (_deviceId != value)
                {
                    _deviceId = value;
                    OnPropertyChanged("IsRegister");
                    OnPropertyChanged("IsPublished");
                    OnPropertyChanged("HasError");
                    OnPropertyChanged("IsDevice");
                    OnPropertyChanged("Registers");
                    OnPropertyChanged("DeviceId");
                    OnPropertyChanged("DevicePropertyVisibility");
                    OnPropertyChanged("DevicePropertyNotVisibility");
                }

            }
        }

        private bool _isNodeExpanded;
        public bool IsNodeExpanded
        {

            get
            {
                return _isNodeExpanded;
            }

            set
            {
                if (_isNodeExpanded != value)
                {
                    _isNodeExpanded = value;
                    OnPropertyChanged("IsNodeExpanded");
                }
            }

        }

        private ModbusDeviceRegisterViewModel _modbusDevice;

        /// <summary>
        /// Parent link used by register rows to notify their device. Setting it does not add the
        /// row to the parent's Registers.
        /// </summary>
        public ModbusDeviceRegisterViewModel ModbusDevice
        {
            get
            {
                return _modbusDevice;
            }

            set
            {
                if (Equals(_modbusDevice, value)) return;

                _modbusDevice = value;
                OnPropertyChanged("ModbusDevice");
            }
        }

        #endregion
    }
}
