/*
 * Represents one row of the Modbus management grid as a bindable object. A row is either a
 * provider that groups other rows or a row that belongs to a provider. A ProviderId of -1 makes
 * the row a provider: only then does Register expose the child list, and only then does
 * IsPublished report whether any child is published. A child row keeps a reference to its provider
 * and, when its own IsPublished changes, asks the provider to announce its aggregated value again.
 * Edits to published state, register values, virtual mode and ids set IsRowChanged, while
 * ModbusIdValue reads and writes one installation-wide id rather than per-row state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.UI.Windows.ModbusManagement {
    public class ModbusManagementViewModel : INotifyPropertyChanged {

        #region Properties

        #region Public  
        /// <summary>
        /// Values are compared by reference, so assigning a different ModbusRegister instance
        /// raises a change even when it holds the same data.
        /// </summary>
        public ModbusRegister CurrentMappedItem {
            get => _currentMappedItem;
            set {
                if (!ReferenceEquals(_currentMappedItem, value)) {
                    _currentMappedItem = value;
                    OnPropertyChanged(nameof(CurrentMappedItem));
                }
            }
        }

        /// <summary>
        /// Set to true by the setters of the editable values below; nothing in this class sets it
        /// back to false.
        /// </summary>
        public bool IsRowChanged {
            get => _isRowChanged;
            set {
                if (_isRowChanged != value) {
                    _isRowChanged = value;
                    OnPropertyChanged("IsRowChanged");
                }
            }
        }
        public string ObjectSubnet {
            get => _objectSubnet;
            set {
                if (_objectSubnet != value) {
                    _objectSubnet = value;
                    OnPropertyChanged(nameof(ObjectSubnet));
                }
            }
        }
        /// <summary>
        /// For a provider, the getter ignores the provider's own stored flag and returns true when
        /// at least one child in _registers has _isPublished set; an empty list gives false. For
        /// example, children flagged false, true, false make the provider read as published. Other
        /// rows return their stored flag.
        /// </summary>
        public bool IsPublished {
            get {
                if (IsProvider) {
                    return _registers.Any(x => x._isPublished);
                }
                return _isPublished;
            }
            set {
                if (_isPublished != value) {
                    IsRowChanged = true;
                    _isPublished = value;
                    // After a child changes, its provider raises IsPublished, so a bound provider
                    // cell re-evaluates the check over its children. On a provider row Provider is
                    // null, so nothing is forwarded.
                    Provider?.RefreshIsPublished();
                    OnPropertyChanged(nameof(IsPublished));
                }
            }
        }
        /// <summary>
        /// A fresh instance has ProviderId 0, so it counts as a non-provider until ProviderId is
        /// set to -1.
        /// </summary>
        public bool IsProvider {
            get { return _providerId == -1; }
        }
        public bool IsPublishedVisible {
            get { return _isPublishedVisible; }
            set {
                if (_isPublishedVisible != value) {
                    _isPublishedVisible = value;
                    OnPropertyChanged("IsPublishedVisible");
                }
            }
        }
        public string ModuleSin {
            get => _moduleSin;
            set {
                if (_moduleSin != value) {
                    _moduleSin = value;
                    OnPropertyChanged(nameof(ModuleSin));
                }
            }
        }
        public string ObjName {
            get => _objName;
            set {
                if (_objName != value) {
                    _objName = value;
                    OnPropertyChanged(nameof(ObjName));
                }
            }
        }
        public int UId {
            get => _uId;
            set {
                if (_uId != value) {
                    _uId = value;
                    OnPropertyChanged(nameof(UId));
                }
            }
        }
        public string ObjectImage {
            get => _objectImage;
            set {
                if (_objectImage != value) {
                    _objectImage = value;
                    OnPropertyChanged(nameof(ObjectImage));
                }
            }
        }
        public string ObjectLocation {
            get => _objectLocation;
            set {
                if (_objectLocation != value) {
                    _objectLocation = value;
                    OnPropertyChanged(nameof(ObjectLocation));
                }
            }
        }
        public string OwnerSin {
            get => _ownerSin;
            set {
                if (_ownerSin != value) {
                    _ownerSin = value;
                    OnPropertyChanged(nameof(OwnerSin));
                }
            }
        }
        public string OwnerNetwork {
            get => _ownerNetwork;
            set {
                if (_ownerNetwork != value) {
                    _ownerNetwork = value;
                    OnPropertyChanged(nameof(OwnerNetwork));
                }
            }
        }
        /// <summary>
        /// Changing the id can flip IsProvider, which changes what IsPublished, Register and
        /// Provider return, so each of those is announced as well. Set ProviderId before assigning
        /// Register or Provider, because each of those setters discards its value while the row has
        /// the other role.
        /// </summary>
        public int ProviderId {
            get => _providerId;
            set {
                if (_providerId != value) {
                    _providerId = value;
                    OnPropertyChanged(nameof(IsProvider));
                    OnPropertyChanged(nameof(IsPublished));
                    OnPropertyChanged(nameof(Register));
                    OnPropertyChanged(nameof(Provider));
                    OnPropertyChanged(nameof(ProviderId));
                }
            }
        }
        public int ProviderLocationId {
            get => _providerLocationId;
            set {
                if (_providerLocationId != value) {
                    _providerLocationId = value;
                    OnPropertyChanged(nameof(ProviderLocationId));
                }
            }
        }
        public string ProviderLocationPartNumber {
            get => _providerLocationPartNumber;
            set {
                if (_providerLocationPartNumber != value) {
                    _providerLocationPartNumber = value;
                    OnPropertyChanged(nameof(ProviderLocationPartNumber));
                }
            }
        }
        public string ProviderLocationName {
            get => _providerLocationName;
            set {
                if (_providerLocationName != value) {
                    _providerLocationName = value;
                    OnPropertyChanged(nameof(ProviderLocationName));
                }
            }
        }
        public string ProviderLocationImagePath {
            get => _providerLocationImagePath;
            set {
                if (_providerLocationImagePath != value) {
                    _providerLocationImagePath = value;
                    OnPropertyChanged(nameof(ProviderLocationImagePath));
                }
            }
        }
        public string ImagePath {
            get => _imagePath;
            set {
                if (_imagePath != value) {
                    _imagePath = value;
                    OnPropertyChanged(nameof(ImagePath));
                }
            }
        }
        public string ProviderPartNumber {
            get => _providerPartNumber;
            set {
                if (_providerPartNumber != value) {
                    _providerPartNumber = value;
                    OnPropertyChanged(nameof(ProviderPartNumber));
                }
            }
        }
        public string ProviderName {
            get => _providerName;
            set {
                if (_providerName != value) {
                    _providerName = value;
                    OnPropertyChanged(nameof(ProviderName));
                }
            }
        }
        public string ModbusRegisterValue {
            // Reading an empty or null value stores "0" in the field instead of only returning it.
            // After that first read, ModbusRegisterValueHex changes from empty to "H0000" without
            // any notification.
            get => string.IsNullOrEmpty(_modbusRegisterValue) ? _modbusRegisterValue = "0" : _modbusRegisterValue;
            set {
                if (_modbusRegisterValue != value) {
                    _modbusRegisterValue = value;
                    OnPropertyChanged(nameof(ModbusRegisterValueHex));
                    IsRowChanged = true;
                    OnPropertyChanged(nameof(ModbusRegisterValue));
                }
            }
        }
        public string ModbusRegisterValueVirtual {
            // Unlike ModbusRegisterValue, this getter returns "0" for an empty value without
            // storing it, so ModbusRegisterValueVirtualHex stays empty.
            get => string.IsNullOrEmpty(_modbusRegisterValueVirtual) ? "0" : _modbusRegisterValueVirtual;
            set {
                if (_modbusRegisterValueVirtual != value) {
                    IsRowChanged = true;
                    _modbusRegisterValueVirtual = value;
                    OnPropertyChanged(nameof(ModbusRegisterValueVirtual));
                    OnPropertyChanged(nameof(ModbusRegisterValueVirtualHex));
                }
            }
        }
        /// <summary>
        /// Formats the stored decimal text as uppercase hex, padded on the left with zeros to at
        /// least four digits and prefixed with H. For example, "255" gives "H00FF"; "70000" gives
        /// "H11170", because padding never truncates; "-1" gives "HFFFFFFFF". An empty value gives
        /// an empty string, and text that is not an integer makes Convert.ToInt32 throw.
        /// </summary>
        public string ModbusRegisterValueHex {
            get {
                return string.IsNullOrEmpty(_modbusRegisterValue) ? string.Empty : "H" + $"{Convert.ToInt32(_modbusRegisterValue):X}".PadLeft(4, '0');
            }
        }
        /// <summary>
        /// Uses the same formatting as ModbusRegisterValueHex, applied to the stored virtual value.
        /// </summary>
        public string ModbusRegisterValueVirtualHex {
            get { return string.IsNullOrEmpty(_modbusRegisterValueVirtual) ? string.Empty : "H" + $"{Convert.ToInt32(_modbusRegisterValueVirtual):X}".PadLeft(4, '0'); }
        }
        public string ModbusRegisterType {
            get => _modbusRegisterType;
            set {
                if (_modbusRegisterType != value) {
                    _modbusRegisterType = value;
                    OnPropertyChanged(nameof(ModbusRegisterType));
                }
            }
        }
        public string ModbusRegisterLenght {
            get => _modbusregisterLenght;
            set {
                if (_modbusregisterLenght != value) {
                    _modbusregisterLenght = value;
                    OnPropertyChanged(nameof(ModbusRegisterLenght));
                }
            }
        }
        /// <summary>
        /// IsInVirtualModeInverted has no setter of its own, so its change is announced here.
        /// </summary>
        public bool IsInVirtualMode {
            get => _isInVirtualMode;
            set {
                if (_isInVirtualMode != value) {
                    _isInVirtualMode = value;
                    IsRowChanged = true;
                    OnPropertyChanged(nameof(IsInVirtualMode));
                    OnPropertyChanged(nameof(IsInVirtualModeInverted));
                }
            }
        }
        public bool IsInVirtualModeInverted {
            get { return !IsInVirtualMode; }
        }
        public bool IsVirtualModeVisible {
            get => _isVirtualModeVisible;
            set {
                if (_isVirtualModeVisible != value) {
                    _isVirtualModeVisible = value;
                    OnPropertyChanged(nameof(IsVirtualModeVisible));
                }
            }
        }
        public string VirtualIdValue {
            // Returns "0" for an empty id without storing it, the same way
            // ModbusRegisterValueVirtual does.
            get => string.IsNullOrEmpty(_modbusVirtualIdValue) ? "0" : _modbusVirtualIdValue;
            set {
                if (_modbusVirtualIdValue != value) {
                    _modbusVirtualIdValue = value;
                    IsRowChanged = true;
                    OnPropertyChanged(nameof(VirtualIdValue));
                }
            }
        }
        public string SystemName {
            get => _systemName;
            set {
                if (_systemName != value) {
                    _systemName = value;
                    OnPropertyChanged(nameof(SystemName));
                }
            }
        }
        public string MeasureUnit {
            get => _measureUnit;
            set {
                if (_measureUnit != value) {
                    _measureUnit = value;
                    OnPropertyChanged(nameof(MeasureUnit));
                }
            }
        }
        public string Multiplier {
            get => _multiplier;
            set {
                if (_multiplier != value) {
                    _multiplier = value;
                    OnPropertyChanged(nameof(Multiplier));
                }
            }
        }
        public bool IsInError {
            get => _isInError;
            set {
                if (_isInError != value) {
                    _isInError = value;
                    OnPropertyChanged(nameof(IsInError));
                }
            }
        }
        /// <summary>
        /// This value is not stored per row: every instance reads and writes the ModbusId of the
        /// single installation document, formatted with the invariant culture. A change made
        /// through one row raises the notification only on that row.
        /// </summary>
        public string ModbusIdValue {
            get => Installation.GetInstance().Document.ModbusId.ToString(CultureInfo.InvariantCulture);

            set {
                if (string.Equals(ModbusIdValue, value, StringComparison.Ordinal)) return;
                // Empty input is ignored, and the check is numeric. With a current id of 5, the
                // value "05" differs as text from "5" but converts to 5, so nothing is written or
                // announced. Text that is not an integer makes Convert.ToInt32 throw.
                if (!string.IsNullOrEmpty(value) && Installation.GetInstance().Document.ModbusId != Convert.ToInt32(value)) {
                    Installation.GetInstance().Document.ModbusId = Convert.ToInt32(value);
                    IsRowChanged = true;
                    OnPropertyChanged(nameof(ModbusIdValue));

                }
            }
        }
        public bool IsFunction {
            get => _isFunction;
            set {
                if (_isFunction != value) {
                    _isFunction = value;
                    OnPropertyChanged("IsFunction");
                }
            }
        }
        /// <summary>
        /// Only provider rows expose their children; other rows read null even though _registers is
        /// allocated in the constructor.
        /// </summary>
        public List<ModbusManagementViewModel> Register {
            get {
                if (IsProvider) {
                    return _registers;
                }
                return null;
            }
            set {
                // For lists, Equals compares references, so only assigning the same list instance
                // is skipped. On a non-provider row the value is dropped, but the change is still
                // announced.
                if (Equals(Register, value)) return;
                if (IsProvider) {
                    _registers = value;
                }
                OnPropertyChanged(nameof(Register));
            }
        }
        /// <summary>
        /// Only non-provider rows have a provider; a provider row reads null here whatever was
        /// stored.
        /// </summary>
        public ModbusManagementViewModel Provider {
            get {
                if (_providerId == -1) return null;
                return _provider;
            }
            set {
                if (Equals(_provider, value)) return;
                // Assignments made while ProviderId is -1 are discarded without any notification.
                if (_providerId != -1) {
                    _provider = value;
                    OnPropertyChanged(nameof(Provider));
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Private

        private ModbusRegister _currentMappedItem;
        private bool _isRowChanged;
        private string _objectSubnet;
        private bool _isPublished;
        private bool _isPublishedVisible;
        private string _moduleSin;
        private string _objName;
        private int _uId;
        private string _objectImage;
        private string _objectLocation;
        private string _ownerSin;
        private string _ownerNetwork;
        private int _providerId;
        private int _providerLocationId;
        private string _providerLocationPartNumber;
        private string _providerLocationName;
        private string _providerLocationImagePath;
        private string _imagePath;
        private string _providerPartNumber;
        private string _providerName;
        private string _modbusRegisterValue;
        private string _modbusRegisterValueVirtual;
        private string _modbusRegisterType;
        private string _modbusregisterLenght;
        private bool _isInVirtualMode;
        private bool _isVirtualModeVisible;
        private string _modbusVirtualIdValue;
        private string _systemName;
        private string _measureUnit;
        private string _multiplier;
        private bool _isInError;
        private bool _isFunction;
        /// <summary>
        /// Holds a provider's child rows. The list is created empty in the constructor, so the Any
        /// check in IsPublished has a list to work on unless Register is later set to null.
        /// </summary>
        private List<ModbusManagementViewModel> _registers;
        /// <summary>
        /// The parent row of a non-provider; IsPublished uses it to push refreshes upward.
        /// </summary>
        private ModbusManagementViewModel _provider;

        #endregion
        #endregion

        #region Methods 

        #region Constructors

        public ModbusManagementViewModel() {
            _registers = new List<ModbusManagementViewModel>();
        }
        #endregion

        #region Protected

        protected void OnPropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Internal

        /// <summary>
        /// Called by child rows. Non-provider rows ignore the call because their IsPublished does
        /// not depend on other rows.
        /// </summary>
        internal void RefreshIsPublished() {
            if (IsProvider) {
                OnPropertyChanged(nameof(IsPublished));
            }
        }

        #endregion
        #endregion
    }
}
