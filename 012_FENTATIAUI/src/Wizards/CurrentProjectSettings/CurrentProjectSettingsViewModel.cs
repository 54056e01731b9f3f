/*
 * Holds every editable setting of the current sub-project as a bindable view model. The
 * constructor builds the combo-box option lists and then loads each value from
 * ConfigurationSettingsModel.Instance.CurrentSubProjectSettings. StoreToCurrentSubProjectSettings
 * later copies the values back, saves them through ConfigurationModel.Instance and pushes the
 * module tags to the NameHelper singleton. Each plain property keeps a backing field and raises
 * OnPropertyChanged with its own name, and the two copy methods go through these same properties,
 * so a bound view sees every loaded value. Combo choices live in data-source objects whose
 * SelectedItem is what gets loaded and stored, and a change of modem type recalculates the modem
 * flags and can reset two other selections. The CO2 calibration days are kept as a list of day
 * flag values whose sum is the stored integer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Common.ComboBoxes;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.DataSources;
using FENTATIA.Model.Configurations;
using FENTATIA.ObjectModel.ConfigurationSettings;
using InstallationModel = FENTATIA.Model.Installation.Installation;
using FENTATIA.UI.Extensions;
using System.IO;
using FENTATIA.Model.Helpers;


namespace FENTATIA.UI.Wizards.CurrentProjectSettings
{
    /// <summary>
    /// OnPropertyChanged, called by every setter, is not declared here, so it comes from
    /// BaseWizardViewModel. Each name string passed to it must match its property name exactly, or
    /// bindings on that property stop refreshing; renaming a property means renaming its string
    /// too.
    /// </summary>
    public class CurrentProjectSettingsViewModel : BaseWizardViewModel
    {
        /// <summary>
        /// Nothing is cached: each read calls InstallationModel.GetInstance() and returns whatever
        /// that call gives at that moment.
        /// </summary>
        public InstallationModel CurrInstallation
        {
            get
            {
                return InstallationModel.GetInstance();
            }
        }

        /// <summary>
        /// A public field, not a property, so assigning a new collection raises no notification.
        /// The constructor creates it once. LoadFromCurrentSubProjectSettings clears and refills it
        /// in place, and StoreToCurrentSubProjectSettings copies each entry out as a
        /// CustomizedLocationInfo.
        /// </summary>
        public ObservableCollection<DefinedLocation> DicDefinedLoc;
        /// <summary>
        /// Starts with the built-in default device name. After loading, the constructor writes the
        /// same default back here if the stored name is empty or only whitespace.
        /// </summary>
        private string _bacnetDeviceName = "UWP30RSEXXX Universal Web Platform";
        /// <summary>
        /// Created empty in the constructor. Replacing the whole collection raises
        /// AdditionalUserNTPservers, while adding or removing servers is reported by the
        /// collection's own change events.
        /// </summary>
        private ObservableCollection<string> _additionalUserNTPservers;
        /// <summary>
        /// Start numbers for each kind of BACnet object instance. Each one is loaded from and
        /// stored to the settings entry named like its property, and none is range-checked here.
        /// </summary>
        private int _analogInputInstanceStart;
        private int _analogOutputInstanceStart;
        private int _analogueValueStart;
        private int _binaryInputInstanceStart;
        private int _binaryOutputInstanceStart;
        /// <summary>
        /// Backs the BitStringInputStart property even though its name differs; the settings entry
        /// is also called BitStringInputStart.
        /// </summary>
        private int _bitStringValueStart;
        /// <summary>
        /// Customer and project text values. Each mirrors the settings entry of the same property
        /// name and may hold null or empty text exactly as loaded.
        /// </summary>
        private string _currentProjectName;
        private string _customerAddress;
        private string _customerCity;
        private string _customerContactPerson;
        private string _customerCountry;
        private string _customerEmail;
        private string _customerName;
        private string _customerOrderInformation;
        private string _customerPhone;
        private string _customerPostal;
        private string _customerWebPage;
        private string _desc;

        /// <summary>
        /// Set this to true if you want the analogue input "present value" property to be taken from the analogue
        /// value instead the state of the analogue input.
        /// </summary>
        private bool _useAnalogueValueInsteadAnalogueInput;
        
        /// <summary>
        /// The BBMD switch and up to three address and subnet-mask pairs, all kept as plain text
        /// with no format check in this class.
        /// </summary>
        private bool _enableBBMD;
        private string _ipAddBBMD;
        private string _ipAddBBMD2;
        private string _ipAddBBMD3;
        private string _subnetMaskAddBBMD;
        private string _subnetMaskAddBBMD2;
        private string _subnetMaskAddBBMD3;
        private string _deviceComunicationControlPassword;
        private bool _disableLiveAnimations;
        private bool _enableSimpleLive;
        private bool _enableCompileVersioning;
        private bool _enableCompatibilityMode;
        /// <summary>
        /// Copied to and from the settings entry of the same name. Its setter is handled
        /// differently from the others: see the notification at the end of DelayTimeForSH2RE16A4.
        /// </summary>
        private int _delayTimeForSH2RE16A4;
        /// <summary>
        /// CO2 calibration values. The selected days have no field of their own; they are derived
        /// from Co2CalibrationDaysPeriodList.
        /// </summary>
        private bool _co2CalibrationEnable;
        /// <summary>
        /// The seven fixed day choices shown to the view, filled once in the constructor. The
        /// user's selection is held separately in Co2CalibrationDaysPeriodList.
        /// </summary>
        private ObservableCollection<Co2CalibrationDayItem> _co2CalibrationDaysPeriodCollection;
        private int _co2CalibrationMinSamples;
        private int _co2CalibrationPpmMinLevel;
        /// <summary>
        /// Null when no file is set. Both SetFileFullPath and the FileInfo setter write it.
        /// </summary>
        private FileInfo _fileInfo;
        private bool _internetDataTimeUpdateEnable;
        private string _mailSubject;
        private bool _smtpEnableSSL;
        private int _multistateInputInstanceStart;
        private int _multistateOutputInstanceStart;
        private string _passwordServerSMTP;
        private int _sBWebIdentifier;
        /// <summary>
        /// The chosen time zone, exposed under the property name SelectedFuse.
        /// </summary>
        private TimeZoneInfo _selectedFuse;
        private string _senderName;
        private string _serverSMTP;
        /// <summary>
        /// The shutdown restore interval and the temperature scale are plain integers, copied to
        /// and from settings entries of the same names without range checks.
        /// </summary>
        private int _shutdownRestoreInterval;
        private int _temperatureScale;
        private DateTime _timeStamp;
        private SxVersion _toolVersion;
        private string _usernameServerSMTP;
        /// <summary>
        /// PPP modem connection values. They are loaded and stored whatever
        /// IsModemDataSettingsEnabled says; that flag only reports whether the chosen modem type
        /// needs a data connection set up.
        /// </summary>
        private string _PPPModemAPN;
        private string _PPPModemConnectionNumber;
        private string _PPPModemPassword;
        private string _PPPModemUsername;
        /// <summary>
        /// The Modbus switches for TCP and RTU and their inverted-data options. Each maps to the
        /// settings entry of the same name.
        /// </summary>
        private bool _isDataModbusInvertedEnabled;
        private bool _isDataModbusRTUInvertedEnabled;
        private bool _isModbusRTUEnabled;
        private bool _isModbusTcpIpEnabled;
        /// <summary>
        /// Text backing ModemPeriodicReset. The stored setting of that name is read from and
        /// written to ModemPeriodicResetDs instead, so this field is not part of either copy.
        /// </summary>
        private string _modemPeriodicReset;
        private bool _modemPingReset;
        private string _modemPingResetHost;
        private bool _modem4G;
        private int _modbusPortTCP;
        private int _scheduleTime;
        /// <summary>
        /// Default Modbus enable flags for modules and for functions, each copied under its own
        /// property name.
        /// </summary>
        private bool _isModuleDefaultEnabledInModbus;
        private bool _isFunctionDefaultEnabledInModbus;

        private bool _isMasterInputFilterEnabled;

        //MMS SOAP DCT pilot
        private int _portSoapDct;
        /// <summary>
        /// Second SOAP DCT port; like PortSoapDct, it is a plain integer with no port range check.
        /// </summary>
        private int _securePortSoapDct;

        /// <summary>
        /// Order matters here. The collections and every combo data source must exist and be
        /// initialised before LoadFromCurrentSubProjectSettings runs, because loading sets the
        /// combo selections and rebuilds Co2CalibrationDaysPeriodList through the
        /// Co2CalibrationDaysPeriod setter.
        /// </summary>
        public CurrentProjectSettingsViewModel()
        {
            _additionalUserNTPservers = new ObservableCollection<string>();
            DicDefinedLoc = new ObservableCollection<DefinedLocation>();
            // Each data source is created and then filled by InitComboDataSource, so
            // ComboDataSource already holds its options when the stored values are matched against
            // them during loading.
            ModemActivationDs = new ModemActivationTypesComboDataSource();
            ModemActivationDs.InitComboDataSource();
            ModemTypeDs = new ModemTypeComboDataSource();
            ModemTypeDs.InitComboDataSource();
            ModemPeriodicResetDs = new ModemPeriodicResetDataSource();
            ModemPeriodicResetDs.InitComboDataSource();
            ModbusBaudRateComboDs = new ModbusBaudRateComboDataSource();
            ModbusBaudRateComboDs.InitComboDataSource();
            ModbusParityComboDs = new ModbusParityComboDataSource();
            ModbusParityComboDs.InitComboDataSource();
            ModbusStopBitComboDs = new ModbusStopBitComboDataSource();
            ModbusStopBitComboDs.InitComboDataSource();
            DatabaseLoggingIntervalComboDs = new DatabaseLoggingIntervalComboDataSource();
            DatabaseLoggingIntervalComboDs.InitComboDataSource();
            DmdTimeComboDs = new DmdTimeComboDataSource();
            DmdTimeComboDs.InitComboDataSource();
            AnalogueOutputUpdateComboDs = new AnalogueOutputUpdateComboDataSource();
            AnalogueOutputUpdateComboDs.InitComboDataSource();
            SofiaSslCertificateComboDs = new SofiaSslCertificateComboDataSource();
            SofiaSslCertificateComboDs.InitComboDataSource();
            // Adds seven day items from Sunday to Saturday. Each is keyed by its Days flag value
            // cast to int and labelled with the localized day name.
            Co2CalibrationDaysPeriodCollection = new ObservableCollection<Co2CalibrationDayItem>();       
            // This must exist before loading: the Co2CalibrationDaysPeriod setter clears and
            // refills this list, and its getter sums it.
            Co2CalibrationDaysPeriodList = new List<object>();
            Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem() { Key = (int)Model.Installation.InstallationDocument.Days.Sunday, Text = UILabels.Sunday.Localize() });
            Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem() { Key = (int)Model.Installation.InstallationDocument.Days.Monday, Text = UILabels.Monday.Localize() });
            Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem() { Key = (int)Model.Installation.InstallationDocument.Days.Tuesday, Text = UILabels.Tuesday.Localize() });
            Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem() { Key = (int)Model.Installation.InstallationDocument.Days.Wednesday, Text = UILabels.Wednesday.Localize() });
            Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem() { Key = (int)Model.Installation.InstallationDocument.Days.Thursday, Text = UILabels.Thursday.Localize() });
            Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem() { Key = (int)Model.Installation.InstallationDocument.Days.Friday, Text = UILabels.Friday.Localize() });
            Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem() { Key = (int)Model.Installation.InstallationDocument.Days.Saturday, Text = UILabels.Saturday.Localize() });
            // The first enablement flags come from whatever selection InitComboDataSource left in
            // place. A null SelectedItem at this point would throw before loading starts.
            IsModemEnabled = ModemType.ActivatesModem(ModemTypeDs.SelectedItem.Value);
            IsModemDataSettingsEnabled = ModemType.RequiresDataConnectionSetup(ModemTypeDs.SelectedItem.Value);
            // The handler is subscribed before loading. So when LoadFromCurrentSubProjectSettings
            // sets ModemTypeDs.SelectedItem and the data source reports that change, the handler
            // recalculates both modem flags for the stored type.
            ModemTypeDs.PropertyChanged += ModemTypeDs_PropertyChanged;
            // Runs every mapped setter once with the stored values. A stored value equal to the
            // field's default (null, zero or false) raises no notification, because the setter
            // sees no change.
            LoadFromCurrentSubProjectSettings();

            // Guards against a blank stored device name: empty or whitespace-only text is replaced
            // by the built-in default. The field is written directly, so no BacnetDeviceName
            // notification is raised for this replacement.
            if (_bacnetDeviceName.Trim() == string.Empty)
            {
                _bacnetDeviceName = "UWP30RSEXXX Universal Web Platform";
            }
        }

        /// <summary>
        /// Strings compare by ordinal value, so a change in letter case alone still counts as a
        /// change and raises Description.
        /// </summary>
        public string Description
        {
            get { return _desc; }
            set
            {
                if (_desc != value)
                {
                    _desc = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// FileInfo does not override equality, so this setter compares references. Assigning a new
        /// FileInfo for the same path still raises FileInfo; SetFileFullPath compares path text
        /// instead.
        /// </summary>
        public FileInfo FileInfo
        {
            get
            {
                return _fileInfo;
            }

            set
            {
                if (_fileInfo != value)
                {
                    _fileInfo = value;
                    OnPropertyChanged("FileInfo");
                }
            }
        }

        /// <summary>
        /// Compared with SxVersion's != operator. If that type does not overload it, only a
        /// different instance counts as a change.
        /// </summary>
        public SxVersion ToolVersion
        {
            get { return _toolVersion; }
            set
            {
                if (_toolVersion != value)
                {
                    _toolVersion = value;
                    OnPropertyChanged("ToolVersion");
                }
            }
        }

        /// <summary>
        /// DateTime equality compares ticks only. Two values that differ only in Kind count as
        /// equal here and raise nothing.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set
            {
                if (_timeStamp != value)
                {
                    _timeStamp = value;
                    OnPropertyChanged("TimeStamp");
                }
            }
        }

        /// <summary>
        /// Replaces the file only when none is set or the new path differs from the current
        /// FullName; null or empty input clears it. FullName is an absolute path, so a relative
        /// argument never equals it and always creates a new FileInfo. With no file set, an empty
        /// argument still raises FileInfo even though the value stays null.
        /// </summary>
        public void SetFileFullPath(string fullPath)
        {
            if (_fileInfo == null || _fileInfo.FullName != fullPath)
            {
                if (string.IsNullOrEmpty(fullPath))
                {
                    _fileInfo = null;
                }
                else
                {
                    _fileInfo = new FileInfo(fullPath);
                }
                OnPropertyChanged("FileInfo");
            }
        }

        /// <summary>
        /// Returns empty text rather than null when no file is set, so callers can compare or
        /// display the result directly.
        /// </summary>
        public string GetFileFullPath()
        {
            if (_fileInfo != null)
            {
                return _fileInfo.FullName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Copied under IsModbusTcpIpEnabled. The TCP port is the separate ModbusPortTCP property
        /// and is stored whether or not TCP is enabled.
        /// </summary>
        public bool IsModbusTcpIpEnabled
        {
            get { return _isModbusTcpIpEnabled; }
            set
            {
                if (_isModbusTcpIpEnabled != value)
                {
                    _isModbusTcpIpEnabled = value;
                    OnPropertyChanged("IsModbusTcpIpEnabled");
                }
            }
        }


        /// <summary>
        /// Copied to and from IsMasterInputFilterEnabled, next to the CO2 values in both copy
        /// methods.
        /// </summary>
        public bool IsMasterInputFilterEnabled
        {
            get { return _isMasterInputFilterEnabled; }
            set
            {
                if (_isMasterInputFilterEnabled != value)
                {
                    _isMasterInputFilterEnabled = value;
                    OnPropertyChanged("IsMasterInputFilterEnabled");
                }
            }
        }

        /// <summary>
        /// A plain integer with no port range check, written by StoreToCurrentSubProjectSettings
        /// under the same name.
        /// </summary>
        public int PortSoapDct
        {
            get
            {
                return _portSoapDct;
            }

            set
            {
                if (_portSoapDct != value)
                {
                    _portSoapDct = value;
                    OnPropertyChanged("PortSoapDct");
                }
            }
        }

        /// <summary>
        /// Stored beside PortSoapDct under SecurePortSoapDct. Nothing here checks that the two
        /// ports differ.
        /// </summary>
        public int SecurePortSoapDct
        {
            get
            {
                return _securePortSoapDct;
            }

            set
            {
                if (_securePortSoapDct != value)
                {
                    _securePortSoapDct = value;
                    OnPropertyChanged("SecurePortSoapDct");
                }
            }
        }


        /// <summary>
        /// HTTP and HTTPS switches and ports. Their settings entries drop the Is prefix
        /// (HttpEnabled, HttpsEnabled, HttpsForwardEnabled), so a rename must be followed in both
        /// copy methods.
        /// </summary>
        private bool _isHttpEnabled;
        private bool _isHttpsEnabled;
        private int _httpPort;
        private int _httpsPort;
        private bool _isHttpsForwardEnabled;

        /// <summary>
        /// Setters in this block return early on equal values, which has the same effect as the
        /// guarded form used elsewhere. Stored under HttpEnabled.
        /// </summary>
        public bool IsHttpEnabled
        {
            get
            {
                return _isHttpEnabled;
            }

            set
            {
                if (_isHttpEnabled == value)
                {
                    return;
                }

                _isHttpEnabled = value;
                OnPropertyChanged("IsHttpEnabled");
            }
        }


        /// <summary>
        /// Stored under HttpsEnabled. Nothing here ties it to IsHttpEnabled, so both, one or
        /// neither may be on.
        /// </summary>
        public bool IsHttpsEnabled
        {
            get
            {
                return _isHttpsEnabled;
            }

            set
            {
                if (_isHttpsEnabled == value)
                {
                    return;
                }

                _isHttpsEnabled = value;
                OnPropertyChanged("IsHttpsEnabled");
            }
        }

        /// <summary>
        /// No range check: any int is kept and stored, including zero or negative numbers.
        /// </summary>
        public int HttpPort
        {
            get
            {
                return _httpPort;
            }

            set
            {
                if (_httpPort == value)
                {
                    return;
                }

                _httpPort = value;
                OnPropertyChanged("HttpPort");
            }
        }


        /// <summary>
        /// Nothing checks that it differs from HttpPort; equal ports are kept and stored.
        /// </summary>
        public int HttpsPort
        {
            get
            {
                return _httpsPort;
            }

            set
            {
                if (_httpsPort == value)
                {
                    return;
                }

                _httpsPort = value;
                OnPropertyChanged("HttpsPort");
            }
        }

        /// <summary>
        /// Stored under HttpsForwardEnabled whether or not IsHttpsEnabled is on.
        /// </summary>
        public bool IsHttpsForwardEnabled
        {
            get
            {
                return _isHttpsForwardEnabled;
            }

            set
            {
                if (_isHttpsForwardEnabled == value)
                {
                    return;
                }

                _isHttpsForwardEnabled = value;
                OnPropertyChanged("IsHttpsForwardEnabled");
            }
        }

        /// <summary>
        /// The TCP inverted-data option, copied under the same name. IsDataModbusRTUInvertedEnabled
        /// is its RTU counterpart.
        /// </summary>
        public bool IsDataModbusInvertedEnabled
        {
            get { return _isDataModbusInvertedEnabled; }
            set
            {
                if (_isDataModbusInvertedEnabled != value)
                {
                    _isDataModbusInvertedEnabled = value;
                    OnPropertyChanged("IsDataModbusInvertedEnabled");
                }
            }
        }

        /// <summary>
        /// The Modbus TCP port as a plain int, copied under ModbusPortTCP without a range check.
        /// </summary>
        public int ModbusPortTCP
        {
            get { return _modbusPortTCP; }
            set
            {
                if (_modbusPortTCP != value)
                {
                    _modbusPortTCP = value;
                    OnPropertyChanged("ModbusPortTCP");
                }
            }
        }

        public int ScheduleTime
        {
            get { return _scheduleTime; }
            set
            {
                if (_scheduleTime != value)
                {
                    _scheduleTime = value;
                    OnPropertyChanged("ScheduleTime");
                }
            }
        }

        /// <summary>
        /// The RTU line parameters (baud rate, parity and stop bit) are not properties; they live
        /// in the three Modbus combo data sources.
        /// </summary>
        public bool IsModbusRTUEnabled
        {
            get { return _isModbusRTUEnabled; }
            set
            {
                if (_isModbusRTUEnabled != value)
                {
                    _isModbusRTUEnabled = value;
                    OnPropertyChanged("IsModbusRTUEnabled");
                }
            }
        }

        public bool IsDataModbusRTUInvertedEnabled
        {
            get { return _isDataModbusRTUInvertedEnabled; }
            set
            {
                if (_isDataModbusRTUInvertedEnabled != value)
                {
                    _isDataModbusRTUInvertedEnabled = value;
                    OnPropertyChanged("IsDataModbusRTUInvertedEnabled");
                }
            }
        }


        /// <summary>
        /// Neither copy method reads or writes this property. The stored periodic reset goes
        /// through ModemPeriodicResetDs.SelectedItem.
        /// </summary>
        public string ModemPeriodicReset
        {
            get { return _modemPeriodicReset; }
            set
            {
                if (_modemPeriodicReset != value)
                {
                    _modemPeriodicReset = value;
                    OnPropertyChanged("ModemPeriodicReset");
                }
            }
        }

        /// <summary>
        /// Stored together with ModemPingResetHost. Nothing here requires a host to be given when
        /// this switch is on.
        /// </summary>
        public bool ModemPingReset
        {
            get { return _modemPingReset; }
            set
            {
                if (_modemPingReset != value)
                {
                    _modemPingReset = value;
                    OnPropertyChanged("ModemPingReset");
                }
            }
        }

        /// <summary>
        /// Copied as text with no host format check; null or empty text is stored as it is.
        /// </summary>
        public string ModemPingResetHost
        {
            get { return _modemPingResetHost; }
            set
            {
                if (_modemPingResetHost != value)
                {
                    _modemPingResetHost = value;
                    OnPropertyChanged("ModemPingResetHost");
                }
            }
        }

        /// <summary>
        /// Copied under Modem4G with the other modem switches.
        /// </summary>
        public bool Modem4G
        {
            get { return _modem4G; }
            set
            {
                if (_modem4G != value)
                {
                    _modem4G = value;
                    OnPropertyChanged("Modem4G");
                }
            }
        }

        /// <summary>
        /// Copied as text without trimming; null or empty values are stored as they are.
        /// </summary>
        public string PPPModemAPN
        {
            get
            {
                return _PPPModemAPN;
            }
            set
            {
                if (_PPPModemAPN != value)
                {
                    _PPPModemAPN = value;
                    OnPropertyChanged("PPPModemAPN");
                }
            }
        }

        /// <summary>
        /// Like the other PPP values, kept and stored as plain text regardless of the modem type.
        /// </summary>
        public string PPPModemConnectionNumber
        {
            get
            {
                return _PPPModemConnectionNumber;
            }
            set
            {
                if (_PPPModemConnectionNumber != value)
                {
                    _PPPModemConnectionNumber = value;
                    OnPropertyChanged("PPPModemConnectionNumber");
                }
            }
        }

        public string PPPModemUsername
        {
            get
            {
                return _PPPModemUsername;
            }
            set
            {
                if (_PPPModemUsername != value)
                {
                    _PPPModemUsername = value;
                    OnPropertyChanged("PPPModemUsername");
                }
            }
        }

        /// <summary>
        /// Kept and stored as the plain text given, in the same way as PPPModemUsername.
        /// </summary>
        public string PPPModemPassword
        {
            get
            {
                return _PPPModemPassword;
            }
            set
            {
                if (_PPPModemPassword != value)
                {
                    _PPPModemPassword = value;
                    OnPropertyChanged("PPPModemPassword");
                }
            }
        }

        /// <summary>
        /// Copied under the same name, together with IsFunctionDefaultEnabledInModbus.
        /// </summary>
        public bool IsModuleDefaultEnabledInModbus
        {
            get { return _isModuleDefaultEnabledInModbus; }
            set
            {
                if (_isModuleDefaultEnabledInModbus != value)
                {
                    _isModuleDefaultEnabledInModbus = value;
                    OnPropertyChanged("IsModuleDefaultEnabledInModbus");
                }
            }
        }

        public bool IsFunctionDefaultEnabledInModbus
        {
            get { return _isFunctionDefaultEnabledInModbus; }
            set
            {
                if (_isFunctionDefaultEnabledInModbus != value)
                {
                    _isFunctionDefaultEnabledInModbus = value;
                    OnPropertyChanged("IsFunctionDefaultEnabledInModbus");
                }
            }
        }

        private bool _isModemEnabled;
        private bool _isModemDataSettingsEnabled;

        /// <summary>
        /// Derived state: the constructor and ModemTypeDs_PropertyChanged overwrite it from
        /// ModemType.ActivatesModem on each modem type selection. A value set from outside lasts
        /// only until the next such change.
        /// </summary>
        public bool IsModemEnabled
        {
            get
            {
                return _isModemEnabled;
            }

            set
            {
                if (_isModemEnabled == value)
                {
                    return;
                }

                _isModemEnabled = value;
                OnPropertyChanged("IsModemEnabled");
            }
        }

        /// <summary>
        /// Derived like IsModemEnabled, but from ModemType.RequiresDataConnectionSetup. It does not
        /// control whether the PPP values are stored.
        /// </summary>
        public bool IsModemDataSettingsEnabled
        {
            get
            {
                return _isModemDataSettingsEnabled;
            }

            set
            {
                if (_isModemDataSettingsEnabled == value)
                {
                    return;
                }

                _isModemDataSettingsEnabled = value;
                OnPropertyChanged("IsModemDataSettingsEnabled");
            }
        }

        /// <summary>
        /// Copied under SBWebIdentifier in both directions; the setter accepts any int.
        /// </summary>
        public int SBWebIdentifier
        {
            get { return _sBWebIdentifier; }
            set
            {
                if (_sBWebIdentifier != value)
                {
                    _sBWebIdentifier = value;
                    OnPropertyChanged("SBWebIdentifier");
                }
            }
        }

        #region Bacnet

        /// <summary>
        /// Each instance start setter keeps any int. Ranges of different object kinds may overlap,
        /// since nothing here compares them.
        /// </summary>
        public int BinaryInputInstanceStart
        {
            get
            {
                return _binaryInputInstanceStart;
            }

            set
            {
                if (_binaryInputInstanceStart == value)
                {
                    return;
                }

                _binaryInputInstanceStart = value;
                OnPropertyChanged("BinaryInputInstanceStart");
            }
        }

        public int BinaryOutputInstanceStart
        {
            get
            {
                return _binaryOutputInstanceStart;
            }

            set
            {
                if (_binaryOutputInstanceStart == value)
                {
                    return;
                }

                _binaryOutputInstanceStart = value;
                OnPropertyChanged("BinaryOutputInstanceStart");
            }
        }

        public int AnalogInputInstanceStart
        {
            get
            {
                return _analogInputInstanceStart;
            }

            set
            {
                if (_analogInputInstanceStart == value)
                {
                    return;
                }

                _analogInputInstanceStart = value;
                OnPropertyChanged("AnalogInputInstanceStart");
            }
        }

        public int AnalogOutputInstanceStart
        {
            get
            {
                return _analogOutputInstanceStart;
            }

            set
            {
                if (_analogOutputInstanceStart == value)
                {
                    return;
                }

                _analogOutputInstanceStart = value;
                OnPropertyChanged("AnalogOutputInstanceStart");
            }
        }

        /// <summary>
        /// Copied under MultistateOutputInstanceStart; the input counterpart is
        /// MultistateInputInstanceStart.
        /// </summary>
        public int MultistateOutputInstanceStart
        {
            get
            {
                return _multistateOutputInstanceStart;
            }

            set
            {
                if (_multistateOutputInstanceStart == value)
                {
                    return;
                }

                _multistateOutputInstanceStart = value;
                OnPropertyChanged("MultistateOutputInstanceStart");
            }
        }

        public int MultistateInputInstanceStart
        {
            get
            {
                return _multistateInputInstanceStart;
            }

            set
            {
                if (_multistateInputInstanceStart == value)
                {
                    return;
                }

                _multistateInputInstanceStart = value;
                OnPropertyChanged("MultistateInputInstanceStart");
            }
        }

        /// <summary>
        /// Raises BitStringInputStart but reads and writes _bitStringValueStart; keep the property,
        /// field and settings names in step when renaming.
        /// </summary>
        public int BitStringInputStart
        {
            get
            {
                return _bitStringValueStart;
            }

            set
            {
                if (_bitStringValueStart == value)
                {
                    return;
                }

                _bitStringValueStart = value;
                OnPropertyChanged("BitStringInputStart");
            }
        }

        /// <summary>
        /// The start number for analogue values, copied under AnalogueValueStart.
        /// </summary>
        public int AnalogueValueStart
        {
            get
            {
                return _analogueValueStart;
            }

            set
            {
                if (_analogueValueStart == value)
                {
                    return;
                }

                _analogueValueStart = value;
                OnPropertyChanged("AnalogueValueStart");
            }
        }

        public bool UseAnalogueValueInsteadAnalogueInput
        {
            get
            {
                return _useAnalogueValueInsteadAnalogueInput;
            }

            set
            {
                if (value != _useAnalogueValueInsteadAnalogueInput)
                {
                    _useAnalogueValueInsteadAnalogueInput = value;
                    OnPropertyChanged("UseAnalogueValueInsteadAnalogueInput");
                }
            }
        }

        /// <summary>
        /// When false, the BBMD addresses and masks are still loaded and stored unchanged.
        /// </summary>
        public bool EnableBBMD
        {
            get
            {
                return _enableBBMD;
            }

            set
            {
                if (_enableBBMD == value)
                {
                    return;
                }

                _enableBBMD = value;
                OnPropertyChanged("EnableBBMD");
            }
        }

        /// <summary>
        /// Addresses compare by ordinal text and are stored without parsing, so malformed text
        /// passes through as typed.
        /// </summary>
        public string IpAddBBMD
        {
            get
            {
                return _ipAddBBMD;
            }

            set
            {
                if (_ipAddBBMD == value)
                {
                    return;
                }

                _ipAddBBMD = value;
                OnPropertyChanged("IpAddBBMD");
            }
        }

        /// <summary>
        /// The second and third pairs follow the same rules as the first; empty or null text is
        /// copied as it is.
        /// </summary>
        public string IpAddBBMD2
        {
            get
            {
                return _ipAddBBMD2;
            }

            set
            {
                if (_ipAddBBMD2 == value)
                {
                    return;
                }

                _ipAddBBMD2 = value;
                OnPropertyChanged("IpAddBBMD2");
            }
        }

        public string IpAddBBMD3
        {
            get
            {
                return _ipAddBBMD3;
            }

            set
            {
                if (_ipAddBBMD3 == value)
                {
                    return;
                }

                _ipAddBBMD3 = value;
                OnPropertyChanged("IpAddBBMD3");
            }
        }

        /// <summary>
        /// Mask text is kept unparsed, in the same way as the addresses.
        /// </summary>
        public string SubnetMaskAddBBMD
        {
            get
            {
                return _subnetMaskAddBBMD;
            }

            set
            {
                if (_subnetMaskAddBBMD == value)
                {
                    return;
                }

                _subnetMaskAddBBMD = value;
                OnPropertyChanged("SubnetMaskAddBBMD");
            }
        }

        public string SubnetMaskAddBBMD2
        {
            get
            {
                return _subnetMaskAddBBMD2;
            }

            set
            {
                if (_subnetMaskAddBBMD2 == value)
                {
                    return;
                }

                _subnetMaskAddBBMD2 = value;
                OnPropertyChanged("SubnetMaskAddBBMD2");
            }
        }

        public string SubnetMaskAddBBMD3
        {
            get
            {
                return _subnetMaskAddBBMD3;
            }

            set
            {
                if (_subnetMaskAddBBMD3 == value)
                {
                    return;
                }

                _subnetMaskAddBBMD3 = value;
                OnPropertyChanged("SubnetMaskAddBBMD3");
            }
        }

        /// <summary>
        /// Kept and stored as plain text; this class applies no length or format rule.
        /// </summary>
        public string DeviceComunicationControlPassword
        {
            get
            {
                return _deviceComunicationControlPassword;
            }

            set
            {
                if (_deviceComunicationControlPassword == value)
                {
                    return;
                }

                _deviceComunicationControlPassword = value;
                OnPropertyChanged("DeviceComunicationControlPassword");
            }
        }

        /// <summary>
        /// The constructor's blank-name fallback writes the field directly and so bypasses this
        /// setter. Blank text set through this setter later is accepted and stored.
        /// </summary>
        public string BacnetDeviceName
        {
            get
            {
                return _bacnetDeviceName;
            }

            set
            {
                if (_bacnetDeviceName != value)
                {
                    _bacnetDeviceName = value;
                    OnPropertyChanged("BacnetDeviceName");
                }
            }
        }
        #endregion

        #region Applications Settings

        /// <summary>
        /// A plain integer copied under ShutdownRestoreInterval; its unit is not fixed by this
        /// class.
        /// </summary>
        public int ShutdownRestoreInterval
        {
            get
            {
                return _shutdownRestoreInterval;
            }

            set
            {
                if (_shutdownRestoreInterval == value)
                {
                    return;
                }

                _shutdownRestoreInterval = value;
                OnPropertyChanged("ShutdownRestoreInterval");
            }
        }

        /// <summary>
        /// An integer code copied under TemperatureScale; this class does not map it to a unit.
        /// </summary>
        public int TemperatureScale
        {
            get
            {
                return _temperatureScale;
            }

            set
            {
                if (_temperatureScale == value)
                {
                    return;
                }

                _temperatureScale = value;
                OnPropertyChanged("TemperatureScale");
            }
        }

        /// <summary>
        /// Copied under DisableLiveAnimations. EnableSimpleLive is a separate switch, and nothing
        /// here ties the two together.
        /// </summary>
        public bool DisableLiveAnimations
        {
            get
            {
                return _disableLiveAnimations;
            }

            set
            {
                if (_disableLiveAnimations == value)
                {
                    return;
                }

                _disableLiveAnimations = value;
                OnPropertyChanged("DisableLiveAnimations");
            }
        }

        public bool EnableSimpleLive
        {
            get
            {
                return _enableSimpleLive;
            }

            set
            {
                if (_enableSimpleLive == value)
                {
                    return;
                }

                _enableSimpleLive = value;
                OnPropertyChanged("EnableSimpleLive");
            }
        }

        /// <summary>
        /// Copied under EnableCompileVersioning with the other application switches.
        /// </summary>
        public bool EnableCompileVersioning
        {
            get
            {
                return _enableCompileVersioning;
            }

            set
            {
                if (_enableCompileVersioning == value)
                {
                    return;
                }

                _enableCompileVersioning = value;
                OnPropertyChanged("EnableCompileVersioning");
            }
        }

        /// <summary>
        /// Copied under EnableCompatibilityMode in both copy methods.
        /// </summary>
        public bool EnableCompatibilityMode
        {
            get
            {
                return _enableCompatibilityMode;
            }

            set
            {
                if (_enableCompatibilityMode == value)
                {
                    return;
                }

                _enableCompatibilityMode = value;
                OnPropertyChanged("EnableCompatibilityMode");
            }
        }

        /// <summary>
        /// Holds the selected days as boxed ints, one per day flag. Every element must be an int,
        /// because the Co2CalibrationDaysPeriod getter uses Cast&lt;int&gt;, which throws for any
        /// other boxed type.
        /// </summary>
        private List<object> _co2CalibrationDaysPeriodList;

        public List<object> Co2CalibrationDaysPeriodList
        {
            get { return _co2CalibrationDaysPeriodList; }
            set
            {
                // List does not override Equals, so this is a reference test. A new list with the
                // same items still counts as a change.
                if (Equals(_co2CalibrationDaysPeriodList, value))
                {
                    return;
                }

                _co2CalibrationDaysPeriodList = value;
                // Also raises Co2CalibrationDaysPeriod, because that integer is computed from
                // whichever list is current.
                OnPropertyChanged("Co2CalibrationDaysPeriod");
                OnPropertyChanged("Co2CalibrationDaysPeriodList");
            }
        }

        public ObservableCollection<Co2CalibrationDayItem> Co2CalibrationDaysPeriodCollection
        {
            // Replacing the collection raises Co2CalibrationDaysPeriodCollection. The seven items
            // the constructor adds after assigning it are reported only through the collection's
            // own change events.
            get { return _co2CalibrationDaysPeriodCollection; }

            set
            {
                if (_co2CalibrationDaysPeriodCollection != value)
                {
                    _co2CalibrationDaysPeriodCollection = value;
                    OnPropertyChanged("Co2CalibrationDaysPeriodCollection");
                }
            }
        }

        public int DelayTimeForSH2RE16A4
        {

            get
            {
                return _delayTimeForSH2RE16A4;
            }

            set
            {
                if (_delayTimeForSH2RE16A4 != value)
                {
                    _delayTimeForSH2RE16A4 = value;
                }

                // Unlike the other setters, this one raises DelayTimeForSH2RE16A4 on every
                // assignment, even when the value is unchanged.
                OnPropertyChanged("DelayTimeForSH2RE16A4");
            }

        }

        /// <summary>
        /// Copied under Co2CalibrationEnable. The day, ppm and sample values are stored whatever
        /// this flag is.
        /// </summary>
        public bool Co2CalibrationEnable
        {
            get
            {
                return _co2CalibrationEnable;
            }

            set
            {
                if (_co2CalibrationEnable != value)
                {
                    _co2CalibrationEnable = value;
                    OnPropertyChanged("Co2CalibrationEnable");
                }
            }
        }

        /// <summary>
        /// The days are stored as a sum of flag values. For example, if the list held 2 and 8, the
        /// getter would return 10. The sum equals the bitwise OR only while each flag appears once,
        /// since a duplicated day would be added twice. An empty list gives 0.
        /// </summary>
        public int Co2CalibrationDaysPeriod
        {
            get
            {
                return Co2CalibrationDaysPeriodList.Cast<int>().Sum(item => item);
            }

            set
            {
                // Returns early when the sum already matches, so loading an unchanged value
                // neither clears the list nor raises anything.
                if (Co2CalibrationDaysPeriod == value) return;
                // Convert.ToInt32 on an int returns it unchanged. The cast to Days lets HasFlag
                // test each named day.
                var newValue = (InstallationDocument.Days)Convert.ToInt32(value);

                // The list is cleared and refilled in place. Only Co2CalibrationDaysPeriod is
                // raised, so a binding that watches Co2CalibrationDaysPeriodList by name gets no
                // notification from this setter.
                Co2CalibrationDaysPeriodList.Clear();

                // Days are added in Sunday-to-Saturday order. Bits of the value that match none of
                // the seven days are dropped, so the getter can afterwards return less than was
                // set.
                if (newValue.HasFlag(Model.Installation.InstallationDocument.Days.Sunday))
                    Co2CalibrationDaysPeriodList.Add((int)Model.Installation.InstallationDocument.Days.Sunday);

                if (newValue.HasFlag(Model.Installation.InstallationDocument.Days.Monday))
                    Co2CalibrationDaysPeriodList.Add((int)Model.Installation.InstallationDocument.Days.Monday);

                if (newValue.HasFlag(Model.Installation.InstallationDocument.Days.Tuesday))
                    Co2CalibrationDaysPeriodList.Add((int)Model.Installation.InstallationDocument.Days.Tuesday);

                if (newValue.HasFlag(Model.Installation.InstallationDocument.Days.Wednesday))
                    Co2CalibrationDaysPeriodList.Add((int)Model.Installation.InstallationDocument.Days.Wednesday);

                if (newValue.HasFlag(Model.Installation.InstallationDocument.Days.Thursday))
                    Co2CalibrationDaysPeriodList.Add((int)Model.Installation.InstallationDocument.Days.Thursday);

                if (newValue.HasFlag(Model.Installation.InstallationDocument.Days.Friday))
                    Co2CalibrationDaysPeriodList.Add((int)Model.Installation.InstallationDocument.Days.Friday);

                if (newValue.HasFlag(Model.Installation.InstallationDocument.Days.Saturday))
                    Co2CalibrationDaysPeriodList.Add((int)Model.Installation.InstallationDocument.Days.Saturday);

                OnPropertyChanged("Co2CalibrationDaysPeriod");
            }
        }

        /// <summary>
        /// A plain ppm threshold with no range check, copied under Co2CalibrationPpmMinLevel.
        /// </summary>
        public int Co2CalibrationPpmMinLevel
        {
            get
            {
                return _co2CalibrationPpmMinLevel;
            }

            set
            {
                if (_co2CalibrationPpmMinLevel != value)
                {
                    _co2CalibrationPpmMinLevel = value;
                    OnPropertyChanged("Co2CalibrationPpmMinLevel");
                }
            }
        }

        /// <summary>
        /// A sample count copied under Co2CalibrationMinSamples; zero and negative numbers are
        /// accepted.
        /// </summary>
        public int Co2CalibrationMinSamples
        {
            get
            {
                return _co2CalibrationMinSamples;
            }

            set
            {
                if (_co2CalibrationMinSamples != value)
                {
                    _co2CalibrationMinSamples = value;
                    OnPropertyChanged("Co2CalibrationMinSamples");
                }
            }
        }

        /// <summary>
        /// The property sits here, but its backing field is declared with the Sofia fields further
        /// down. It is copied under SofiaEnabledProtocol.
        /// </summary>
        public bool SofiaEnabledProtocol
        {
            get { return _sofiaEnabledProtocol; }
            set
            {
                if (_sofiaEnabledProtocol != value)
                {
                    _sofiaEnabledProtocol = value;
                    OnPropertyChanged("SofiaEnabledProtocol");
                }
            }
        }
        #endregion

        #region Customer information

        /// <summary>
        /// Customer fields are free text copied one-to-one to settings entries of the same names.
        /// Ordinal comparison means a change in letter case alone counts as a change.
        /// </summary>
        public string CustomerName
        {
            get { return _customerName; }
            set
            {
                if (_customerName != value)
                {
                    _customerName = value;
                    OnPropertyChanged("CustomerName");
                }
            }
        }

        public string CustomerAddress
        {
            get { return _customerAddress; }
            set
            {
                if (_customerAddress != value)
                {
                    _customerAddress = value;
                    OnPropertyChanged("CustomerAddress");
                }
            }
        }

        public string CustomerPostal
        {
            get { return _customerPostal; }
            set
            {
                if (_customerPostal != value)
                {
                    _customerPostal = value;
                    OnPropertyChanged("CustomerPostal");
                }
            }
        }

        public string CustomerCountry
        {
            get { return _customerCountry; }
            set
            {
                if (_customerCountry != value)
                {
                    _customerCountry = value;
                    OnPropertyChanged("CustomerCountry");
                }
            }
        }

        public string CustomerCity
        {
            get { return _customerCity; }
            set
            {
                if (_customerCity != value)
                {
                    _customerCity = value;
                    OnPropertyChanged("CustomerCity");
                }
            }
        }

        public string CustomerPhone
        {
            get { return _customerPhone; }
            set
            {
                if (_customerPhone != value)
                {
                    _customerPhone = value;
                    OnPropertyChanged("CustomerPhone");
                }
            }
        }

        /// <summary>
        /// Kept as typed; no address format check is made here.
        /// </summary>
        public string CustomerEmail
        {
            get { return _customerEmail; }
            set
            {
                if (_customerEmail != value)
                {
                    _customerEmail = value;
                    OnPropertyChanged("CustomerEmail");
                }
            }
        }

        public string CustomerWebPage
        {
            get { return _customerWebPage; }
            set
            {
                if (_customerWebPage != value)
                {
                    _customerWebPage = value;
                    OnPropertyChanged("CustomerWebPage");
                }
            }
        }

        public string CustomerContactPerson
        {
            get { return _customerContactPerson; }
            set
            {
                if (_customerContactPerson != value)
                {
                    _customerContactPerson = value;
                    OnPropertyChanged("CustomerContactPerson");
                }
            }
        }

        public string CustomerOrderInformation
        {
            get { return _customerOrderInformation; }
            set
            {
                if (_customerOrderInformation != value)
                {
                    _customerOrderInformation = value;
                    OnPropertyChanged("CustomerOrderInformation");
                }
            }
        }
        #endregion

        #region Mail setup

        /// <summary>
        /// The project name and mail values are copied one-to-one with the settings entries of the
        /// same names, and none is trimmed or validated here.
        /// </summary>
        public string CurrentProjectName
        {
            get { return _currentProjectName; }
            set
            {
                if (_currentProjectName != value)
                {
                    _currentProjectName = value;
                    OnPropertyChanged("CurrentProjectName");
                }
            }
        }

        public string SenderName
        {
            get { return _senderName; }
            set
            {
                if (_senderName != value)
                {
                    _senderName = value;
                    OnPropertyChanged("SenderName");
                }
            }
        }

        /// <summary>
        /// Server text is stored as given; no host or port parsing happens in this class.
        /// </summary>
        public string ServerSMTP
        {
            get { return _serverSMTP; }
            set
            {
                if (_serverSMTP != value)
                {
                    _serverSMTP = value;
                    OnPropertyChanged("ServerSMTP");
                }
            }
        }

        public string UsernameServerSMTP
        {
            get { return _usernameServerSMTP; }
            set
            {
                if (_usernameServerSMTP != value)
                {
                    _usernameServerSMTP = value;
                    OnPropertyChanged("UsernameServerSMTP");
                }
            }
        }

        public string PasswordServerSMTP
        {
            get { return _passwordServerSMTP; }
            set
            {
                if (_passwordServerSMTP != value)
                {
                    _passwordServerSMTP = value;
                    OnPropertyChanged("PasswordServerSMTP");
                }
            }
        }

        /// <summary>
        /// Copied under MailSubject; null or empty text is stored as it is.
        /// </summary>
        public string MailSubject
        {
            get
            {
                return _mailSubject;
            }

            set
            {
                if (_mailSubject != value)
                {
                    _mailSubject = value;
                    OnPropertyChanged("MailSubject");
                }
            }
        }

        /// <summary>
        /// Copied under SmtpEnableSSL alongside the other mail values.
        /// </summary>
        public bool SmtpEnableSSL
        {
            get { return _smtpEnableSSL; }
            set
            {
                if (_smtpEnableSSL != value)
                {
                    _smtpEnableSSL = value;
                    OnPropertyChanged("SmtpEnableSSL");
                }
            }
        }
        #endregion

        #region Date & Time

        /// <summary>
        /// Replacing the collection raises AdditionalUserNTPservers, but changes to its contents
        /// are reported only by the collection itself.
        /// </summary>
        public ObservableCollection<string> AdditionalUserNTPservers
        {
            get { return _additionalUserNTPservers; }
            set
            {
                if (_additionalUserNTPservers != value)
                {
                    _additionalUserNTPservers = value;
                    OnPropertyChanged("AdditionalUserNTPservers");
                }
            }
        }

        public bool InternetDataTimeUpdateEnable
        {
            get
            {
                return _internetDataTimeUpdateEnable;
            }

            set
            {
                if (_internetDataTimeUpdateEnable != value)
                {
                    _internetDataTimeUpdateEnable = value;
                    OnPropertyChanged("InternetDataTimeUpdateEnable");
                }
            }
        }

        /// <summary>
        /// The time zone selection, raised under the name SelectedFuse.
        /// </summary>
        public TimeZoneInfo SelectedFuse
        {
            get { return _selectedFuse; }
            set
            {
                if (_selectedFuse != value)
                {
                    _selectedFuse = value;
                    OnPropertyChanged("SelectedFuse");
                }
            }
        }
        #endregion

        #region Tag settings

        /// <summary>
        /// Each tag is a text value for one module family. GetAllTagsForModules sends TagPIR to the
        /// motion detector family, TagSWITCH to the light switch family, TagWIRELESSBASE to the
        /// wireless family, and TagRELAYMODULE to both the cabinet module and environmental sensor
        /// families.
        /// </summary>
        private string _tagPIR;
        private string _tagSWITCH;
        private string _tagANALOGUEINPUT;
        private string _tagTEMPDISPLAY;
        private string _tagTEMPSENSOR;
        private string _tagMASTERGENERATOR;
        private string _tagHUMSENSOR;
        private string _tagLUXSENSOR;
        private string _tagKEYPAD;
        private string _tagSMOKESENSOR;
        private string _tagWATERSENSOR;
        /// <summary>
        /// Note the capital T in this field name; it backs TagANALOGUEOUTPUT.
        /// </summary>
        private string _TagANALOGUEOUTPUT;
        private string _tagINPUTMODULE;
        private string _tagRELAYMODULE;
        private string _tagIOMODULE;
        private string _tagROLLERBLINDMODULE;
        private string _tagDIMMER;
        private string _tagTRIACMODULE;
        private string _tagWIRELESSBASE;
        private string _tagWINDSENSOR;
        private string _tagCARPARK;

        /// <summary>
        /// Sent for the motion detector family by GetAllTagsForModules.
        /// </summary>
        public string TagPIR
        {
            get { return _tagPIR; }
            set
            {
                if (_tagPIR != value)
                {
                    _tagPIR = value;
                    OnPropertyChanged("TagPIR");
                }
            }
        }

        /// <summary>
        /// Sent for the light switch family by GetAllTagsForModules.
        /// </summary>
        public string TagSWITCH
        {
            get { return _tagSWITCH; }
            set
            {
                if (_tagSWITCH != value)
                {
                    _tagSWITCH = value;
                    OnPropertyChanged("TagSWITCH");
                }
            }
        }

        public string TagANALOGUEINPUT
        {
            get { return _tagANALOGUEINPUT; }
            set
            {
                if (_tagANALOGUEINPUT != value)
                {
                    _tagANALOGUEINPUT = value;
                    OnPropertyChanged("TagANALOGUEINPUT");
                }
            }
        }

        public string TagTEMPDISPLAY
        {
            get { return _tagTEMPDISPLAY; }
            set
            {
                if (_tagTEMPDISPLAY != value)
                {
                    _tagTEMPDISPLAY = value;
                    OnPropertyChanged("TagTEMPDISPLAY");
                }
            }
        }

        public string TagTEMPSENSOR
        {
            get { return _tagTEMPSENSOR; }
            set
            {
                if (_tagTEMPSENSOR != value)
                {
                    _tagTEMPSENSOR = value;
                    OnPropertyChanged("TagTEMPSENSOR");
                }
            }
        }

        /// <summary>
        /// Sent for the master generator family, first in GetAllTagsForModules.
        /// </summary>
        public string TagMASTERGENERATOR
        {
            get { return _tagMASTERGENERATOR; }
            set
            {
                if (_tagMASTERGENERATOR != value)
                {
                    _tagMASTERGENERATOR = value;
                    OnPropertyChanged("TagMASTERGENERATOR");
                }
            }
        }

        public string TagHUMSENSOR
        {
            get { return _tagHUMSENSOR; }
            set
            {
                if (_tagHUMSENSOR != value)
                {
                    _tagHUMSENSOR = value;
                    OnPropertyChanged("TagHUMSENSOR");
                }
            }
        }

        public string TagLUXSENSOR
        {
            get { return _tagLUXSENSOR; }
            set
            {
                if (_tagLUXSENSOR != value)
                {
                    _tagLUXSENSOR = value;
                    OnPropertyChanged("TagLUXSENSOR");
                }
            }
        }

        public string TagKEYPAD
        {
            get { return _tagKEYPAD; }
            set
            {
                if (_tagKEYPAD != value)
                {
                    _tagKEYPAD = value;
                    OnPropertyChanged("TagKEYPAD");
                }
            }
        }

        public string TagSMOKESENSOR
        {
            get { return _tagSMOKESENSOR; }
            set
            {
                if (_tagSMOKESENSOR != value)
                {
                    _tagSMOKESENSOR = value;
                    OnPropertyChanged("TagSMOKESENSOR");
                }
            }
        }

        public string TagWATERSENSOR
        {
            get { return _tagWATERSENSOR; }
            set
            {
                if (_tagWATERSENSOR != value)
                {
                    _tagWATERSENSOR = value;
                    OnPropertyChanged("TagWATERSENSOR");
                }
            }
        }

        public string TagANALOGUEOUTPUT
        {
            get { return _TagANALOGUEOUTPUT; }
            set
            {
                if (_TagANALOGUEOUTPUT != value)
                {
                    _TagANALOGUEOUTPUT = value;
                    OnPropertyChanged("TagANALOGUEOUTPUT");
                }
            }
        }

        public string TagINPUTMODULE
        {
            get { return _tagINPUTMODULE; }
            set
            {
                if (_tagINPUTMODULE != value)
                {
                    _tagINPUTMODULE = value;
                    OnPropertyChanged("TagINPUTMODULE");
                }
            }
        }

        /// <summary>
        /// Also sent for the environmental sensor family, so editing it changes the tag of both
        /// that family and the cabinet module family.
        /// </summary>
        public string TagRELAYMODULE
        {
            get { return _tagRELAYMODULE; }
            set
            {
                if (_tagRELAYMODULE != value)
                {
                    _tagRELAYMODULE = value;
                    OnPropertyChanged("TagRELAYMODULE");
                }
            }
        }

        public string TagIOMODULE
        {
            get { return _tagIOMODULE; }
            set
            {
                if (_tagIOMODULE != value)
                {
                    _tagIOMODULE = value;
                    OnPropertyChanged("TagIOMODULE");
                }
            }
        }

        public string TagROLLERBLINDMODULE
        {
            get { return _tagROLLERBLINDMODULE; }
            set
            {
                if (_tagROLLERBLINDMODULE != value)
                {
                    _tagROLLERBLINDMODULE = value;
                    OnPropertyChanged("TagROLLERBLINDMODULE");
                }
            }
        }

        public string TagDIMMER
        {
            get { return _tagDIMMER; }
            set
            {
                if (_tagDIMMER != value)
                {
                    _tagDIMMER = value;
                    OnPropertyChanged("TagDIMMER");
                }
            }
        }

        public string TagTRIACMODULE
        {
            get { return _tagTRIACMODULE; }
            set
            {
                if (_tagTRIACMODULE != value)
                {
                    _tagTRIACMODULE = value;
                    OnPropertyChanged("TagTRIACMODULE");
                }
            }
        }

        /// <summary>
        /// Sent for the wireless family by GetAllTagsForModules.
        /// </summary>
        public string TagWIRELESSBASE
        {
            get { return _tagWIRELESSBASE; }
            set
            {
                if (_tagWIRELESSBASE != value)
                {
                    _tagWIRELESSBASE = value;
                    OnPropertyChanged("TagWIRELESSBASE");
                }
            }
        }

        public string TagWINDSENSOR
        {
            get { return _tagWINDSENSOR; }
            set
            {
                if (_tagWINDSENSOR != value)
                {
                    _tagWINDSENSOR = value;
                    OnPropertyChanged("TagWINDSENSOR");
                }
            }
        }

        /// <summary>
        /// Copied last in both copy methods and sent for the car park family.
        /// </summary>
        public string TagCARPARK
        {
            get { return _tagCARPARK; }
            set
            {
                if (_tagCARPARK != value)
                {
                    _tagCARPARK = value;
                    OnPropertyChanged("TagCARPARK");
                }
            }
        }
        #endregion


        #region Sofia settings

        /// <summary>
        /// Sofia and Sentilo values. The integer timeouts and intervals below are copied without
        /// range checks, and their units are not fixed here.
        /// </summary>
        private bool _sofiaEnabledProtocol;

        /// <summary>
        /// Identifier text for the Sofia protocol, copied under SofiaCupsNumber.
        /// </summary>
        private string _sofiaCupsNumber;

        private string _sofiaSx2WebSerialNumber;

        private string _sofiaSx2WebMacAddress;

        private int _sofiaServerPort;

        private bool _sofiaCestTimeFormat;

        /// <summary>
        /// Copied as text, with no trimming or format check.
        /// </summary>
        public string SofiaCupsNumber
        {
            get
            {
                return _sofiaCupsNumber;
            }
            set
            {
                if (_sofiaCupsNumber != value)
                {
                    _sofiaCupsNumber = value;
                    OnPropertyChanged("SofiaCupsNumber");
                }
            }
        }

        public string SofiaSx2WebSerialNumber
        {
            get
            {
                return _sofiaSx2WebSerialNumber;
            }
            set
            {
                if (_sofiaSx2WebSerialNumber != value)
                {
                    _sofiaSx2WebSerialNumber = value;
                    OnPropertyChanged("SofiaSx2WebSerialNumber");
                }
            }
        }

        /// <summary>
        /// The MAC address is kept as plain text without format validation.
        /// </summary>
        public string SofiaSx2WebMacAddress
        {
            get
            {
                return _sofiaSx2WebMacAddress;
            }
            set
            {
                if (_sofiaSx2WebMacAddress != value)
                {
                    _sofiaSx2WebMacAddress = value;
                    OnPropertyChanged("SofiaSx2WebMacAddress");
                }
            }
        }
        
        /// <summary>
        /// A plain int with no port range check.
        /// </summary>
        public int SofiaServerPort
        {
            get { return _sofiaServerPort; }
            set
            {
                if (_sofiaServerPort != value)
                {
                    _sofiaServerPort = value;
                    OnPropertyChanged("SofiaServerPort");
                }
            }
        }

        /// <summary>
        /// The fixed server choices offered to the view; this readonly collection is never changed
        /// here. The selected URL need not be one of them, because loading applies any non-empty
        /// stored text.
        /// </summary>
        private readonly ObservableCollection<string> _sofiaServerUrls = new ObservableCollection<string>
        {            
            "meterdata.example",
            "meterdata-pre.example",
        };
        
        /// <summary>
        /// Exposed as a non-generic IEnumerable so a view can use it as an item list.
        /// </summary>
        public IEnumerable SofiaServerUrls
        {
            get
            {
                return _sofiaServerUrls;
            }
        }

        /// <summary>
        /// The single backing field for both SelectedSofiaServerUrl and SofiaServerUrl.
        /// </summary>
        private string _selectedSofiaServerUrl;

        public string SelectedSofiaServerUrl
        {
            get
            {
                return _selectedSofiaServerUrl;
            }
            set
            {
                // Ordinal comparison, so a change in letter case alone replaces the selection.
                // Both names are raised, since SofiaServerUrl reads the same field.
                if (string.Equals(_selectedSofiaServerUrl, value, System.StringComparison.Ordinal)) return;
                _selectedSofiaServerUrl = value;
                OnPropertyChanged("SofiaServerUrl");
                OnPropertyChanged("SelectedSofiaServerUrl");
            }
        }

        /// <summary>
        /// Write-once until a selection exists: the setter assigns only when no URL is selected yet
        /// and the new text is non-empty. With the field null, setting a URL stores it. With a URL
        /// already selected, setting a different one changes nothing but still raises
        /// SofiaServerUrl, and the getter keeps the first. To change an existing selection, use
        /// SelectedSofiaServerUrl.
        /// </summary>
        public string SofiaServerUrl
        {
            get
            {
                return _selectedSofiaServerUrl;
            }
            set
            {
                if (string.Equals(_selectedSofiaServerUrl, value, System.StringComparison.Ordinal)) return;

                if (SelectedSofiaServerUrl == null && !(string.IsNullOrEmpty(value)))
                {
                    // Going through SelectedSofiaServerUrl raises both notifications; the call
                    // below then raises SofiaServerUrl once more.
                    SelectedSofiaServerUrl = value;                 
                }

                OnPropertyChanged("SofiaServerUrl");
            }
        }

        /// <summary>
        /// Copied under SofiaCestTimeFormat in both directions.
        /// </summary>
        public bool SofiaCestTimeFormat
        { 
            get
            {
                return _sofiaCestTimeFormat;

            }
            set
            {
                if (_sofiaCestTimeFormat != value)
                {
                    _sofiaCestTimeFormat = value;
                    OnPropertyChanged("SofiaCestTimeFormat");
                }
            }
        }

        private int _sofiaSendTimeout;
        /// <summary>
        /// A plain int copied under SofiaSendTimeout.
        /// </summary>
        public int SofiaSendTimeout
        {
            get
            {
                return _sofiaSendTimeout;
            }
            set
            {
                if (_sofiaSendTimeout != value)
                {
                    _sofiaSendTimeout = value;
                    OnPropertyChanged("SofiaSendTimeout");
                }
            }
        }

        private int _sofiaBulkTimeout;
        public int SofiaBulkTimeout
        {
            get { return _sofiaBulkTimeout; }
            // A compact form of the same compare, assign and notify pattern.
            set { if (_sofiaBulkTimeout != value) { _sofiaBulkTimeout = value; OnPropertyChanged("SofiaBulkTimeout"); } }
        }

        private int _sofiaBulkInterval;
        public int SofiaBulkInterval
        {
            get { return _sofiaBulkInterval; }
            set { if (_sofiaBulkInterval != value) { _sofiaBulkInterval = value; OnPropertyChanged("SofiaBulkInterval"); } }
        }

        private int _sofiaLibraryLockInterval;
        public int SofiaLibraryLockInterval
        {
            get { return _sofiaLibraryLockInterval; }
            set { if (_sofiaLibraryLockInterval != value) { _sofiaLibraryLockInterval = value; OnPropertyChanged("SofiaLibraryLockInterval"); } }
        }

        // sentilo
        private bool _sentiloEnabledProtocol;

        /// <summary>
        /// Copied under SentiloEnabledProtocol, kept beside the Sofia values.
        /// </summary>
        public bool SentiloEnabledProtocol
        {
            get { return _sentiloEnabledProtocol; }
            set
            {
                if (_sentiloEnabledProtocol != value)
                {
                    _sentiloEnabledProtocol = value;
                    OnPropertyChanged("SentiloEnabledProtocol");
                }
            }
        }


        #endregion

        /// <summary>
        /// Copies every mapped property into CurrentSubProjectSettings, then saves and refreshes
        /// the module tags. Combo-backed settings are read through SelectedItem.Value, so each of
        /// those data sources needs a selection. A missing one throws before
        /// SaveActiveSubProjectSettings is reached, after the earlier values have already been
        /// written to the settings object.
        /// </summary>
        public void StoreToCurrentSubProjectSettings()
        {
            // Values are written into the object returned by CurrentSubProjectSettings; saving
            // happens only at the end of this method.
            var currentSettings = ConfigurationSettingsModel.Instance.CurrentSubProjectSettings;

            currentSettings.CurrentProjectName.Value = CurrentProjectName;
            currentSettings.SenderName.Value = SenderName;
            currentSettings.ServerSMTP.Value = ServerSMTP;
            currentSettings.UsernameServerSMTP.Value = UsernameServerSMTP;
            currentSettings.MailSubject.Value = MailSubject;
            currentSettings.SmtpEnableSSL.Value = SmtpEnableSSL;
            currentSettings.PasswordServerSMTP.Value = PasswordServerSMTP;
            currentSettings.CustomerAddress.Value = CustomerAddress;
            currentSettings.CustomerCity.Value = CustomerCity;
            currentSettings.CustomerContactPerson.Value = CustomerContactPerson;
            currentSettings.CustomerCountry.Value = CustomerCountry;
            currentSettings.CustomerEmail.Value = CustomerEmail;
            currentSettings.CustomerName.Value = CustomerName;
            currentSettings.CustomerOrderInformation.Value = CustomerOrderInformation;
            currentSettings.CustomerPhone.Value = CustomerPhone;
            currentSettings.CustomerPostal.Value = CustomerPostal;
            currentSettings.CustomerWebPage.Value = CustomerWebPage;
            // The interval is stored as the text of the selected value, matching the text
            // comparison used when loading.
            currentSettings.DatabaseLoggingInterval.Value = DatabaseLoggingIntervalComboDs.SelectedItem.Value.ToString();
            // The other combo settings store the selected Value as it is.
            currentSettings.DmdTime.Value = DmdTimeComboDs.SelectedItem.Value;
            currentSettings.ShutdownRestoreInterval.Value = ShutdownRestoreInterval;
            currentSettings.AnalogueOutputUpdate.Value = AnalogueOutputUpdateComboDs.SelectedItem.Value;
            currentSettings.DisableLiveAnimations.Value = DisableLiveAnimations;
            currentSettings.EnableSimpleLive.Value = EnableSimpleLive;
            currentSettings.EnableCompileVersioning.Value = EnableCompileVersioning;
            currentSettings.ModemPingReset.Value = ModemPingReset;
            currentSettings.ModemPingResetHost.Value = ModemPingResetHost;
            currentSettings.Modem4G.Value = Modem4G;
            currentSettings.EnableCompatibilityMode.Value = EnableCompatibilityMode;
            currentSettings.DelayTimeForSH2RE16A4.Value = DelayTimeForSH2RE16A4;
            currentSettings.Co2CalibrationEnable.Value = Co2CalibrationEnable;
            currentSettings.Co2CalibrationDaysPeriod.Value = Co2CalibrationDaysPeriod;
            currentSettings.Co2CalibrationPpmMinLevel.Value = Co2CalibrationPpmMinLevel;
            currentSettings.Co2CalibrationMinSamples.Value = Co2CalibrationMinSamples;
            currentSettings.IsMasterInputFilterEnabled.Value = IsMasterInputFilterEnabled;
            //MMS SOAP DCT pilot
            currentSettings.PortSoapDct.Value = PortSoapDct;
            currentSettings.SecurePortSoapDct.Value = SecurePortSoapDct;

            currentSettings.SBWebIdentifier.Value = SBWebIdentifier;

            currentSettings.BinaryInputInstanceStart.Value = BinaryInputInstanceStart;
            currentSettings.BinaryOutputInstanceStart.Value = BinaryOutputInstanceStart;
            currentSettings.AnalogInputInstanceStart.Value = AnalogInputInstanceStart;
            currentSettings.AnalogOutputInstanceStart.Value = AnalogOutputInstanceStart;
            currentSettings.MultistateOutputInstanceStart.Value = MultistateOutputInstanceStart;
            currentSettings.MultistateInputInstanceStart.Value = MultistateInputInstanceStart;
            currentSettings.BitStringInputStart.Value = BitStringInputStart;
            currentSettings.AnalogueValueStart.Value = AnalogueValueStart;
            currentSettings.UseAnalogueValueInsteadAnalogueInput.Value = UseAnalogueValueInsteadAnalogueInput;
            currentSettings.EnableBBMD.Value = EnableBBMD;
            currentSettings.IpAddBBMD.Value = IpAddBBMD;
            currentSettings.IpAddBBMD2.Value = IpAddBBMD2;
            currentSettings.IpAddBBMD3.Value = IpAddBBMD3;
            currentSettings.SubnetMaskAddBBMD.Value = SubnetMaskAddBBMD;
            currentSettings.SubnetMaskAddBBMD2.Value = SubnetMaskAddBBMD2;
            currentSettings.SubnetMaskAddBBMD3.Value = SubnetMaskAddBBMD3;
            currentSettings.DeviceComunicationControlPassword.Value = DeviceComunicationControlPassword;
            currentSettings.BacnetDeviceName.Value = BacnetDeviceName;

            currentSettings.TagMASTERGENERATOR.Value = TagMASTERGENERATOR;
            currentSettings.TagDIMMER.Value = TagDIMMER;
            currentSettings.TagHUMSENSOR.Value = TagHUMSENSOR;
            currentSettings.TagINPUTMODULE.Value = TagINPUTMODULE;
            currentSettings.TagIOMODULE.Value = TagIOMODULE;
            currentSettings.TagANALOGUEINPUT.Value = TagANALOGUEINPUT;
            currentSettings.TagKEYPAD.Value = TagKEYPAD;
            currentSettings.TagLUXSENSOR.Value = TagLUXSENSOR;
            currentSettings.TagANALOGUEOUTPUT.Value = TagANALOGUEOUTPUT;
            currentSettings.TagPIR.Value = TagPIR;
            currentSettings.TagRELAYMODULE.Value = TagRELAYMODULE;
            currentSettings.TagROLLERBLINDMODULE.Value = TagROLLERBLINDMODULE;
            currentSettings.TagSMOKESENSOR.Value = TagSMOKESENSOR;
            currentSettings.TagSWITCH.Value = TagSWITCH;
            currentSettings.TagTEMPDISPLAY.Value = TagTEMPDISPLAY;
            currentSettings.TagTEMPSENSOR.Value = TagTEMPSENSOR;
            currentSettings.TagTRIACMODULE.Value = TagTRIACMODULE;
            currentSettings.TagWATERSENSOR.Value = TagWATERSENSOR;
            currentSettings.TagWINDSENSOR.Value = TagWINDSENSOR;
            currentSettings.TagCARPARK.Value = TagCARPARK;

            currentSettings.TagWIRELESSBASE.Value = TagWIRELESSBASE;
            
            currentSettings.TemperatureScale.Value = TemperatureScale;
            // The modem selections come from the combo data sources; the ModemPeriodicReset
            // property is not used here.
            currentSettings.ModemActivationType.Value = ModemActivationDs.SelectedItem.Value;
            currentSettings.ModemType.Value = ModemTypeDs.SelectedItem.Value;
            currentSettings.ModemPeriodicReset.Value = ModemPeriodicResetDs.SelectedItem.Value;
            currentSettings.ModemPingReset.Value = ModemPingReset;
            currentSettings.ModemPingResetHost.Value = ModemPingResetHost;
            currentSettings.Modem4G.Value = Modem4G;
            currentSettings.PPPModemAPN.Value = PPPModemAPN;
            currentSettings.PPPModemConnectionNumber.Value = PPPModemConnectionNumber;
            currentSettings.PPPModemUsername.Value = PPPModemUsername;
            currentSettings.PPPModemPassword.Value = PPPModemPassword;
            currentSettings.IsModuleDefaultEnabledInModbus.Value = IsModuleDefaultEnabledInModbus;
            currentSettings.IsFunctionDefaultEnabledInModbus.Value = IsFunctionDefaultEnabledInModbus;
            currentSettings.IsModbusTcpIpEnabled.Value = IsModbusTcpIpEnabled;
            currentSettings.IsDataModbusInvertedEnabled.Value = IsDataModbusInvertedEnabled;
            currentSettings.ModbusPortTCP.Value = ModbusPortTCP;
            currentSettings.IsModbusRTUEnabled.Value = IsModbusRTUEnabled;
            currentSettings.IsDataModbusRTUInvertedEnabled.Value = IsDataModbusRTUInvertedEnabled;
            currentSettings.ModbusBaudRate.Value = ModbusBaudRateComboDs.SelectedItem.Value;
            currentSettings.ModbusParity.Value = ModbusParityComboDs.SelectedItem.Value;
            currentSettings.ModbusStopBit.Value = ModbusStopBitComboDs.SelectedItem.Value;

            //Storing customerized locations settings
            currentSettings.CustomizedLocations.DefinedLocationInfos.Clear();
            // The stored locations are rebuilt from scratch: the list is cleared, then one
            // CustomizedLocationInfo is added for each DicDefinedLoc entry. ElementFam is saved as
            // the enum's name through ToString and converted back by name when loading, so stored
            // entries depend on the ElementFamilies member names staying the same.
            foreach (var tmpItem in DicDefinedLoc)
            {
                var tmpLoc = new SubProjectSettingsModel.CustomizedLocationInfo()
                {
                    CustomName = tmpItem.CustomName,
                    ElementFam = tmpItem.ElementFam.ToString(),
                    KeyIndex = tmpItem.KeyIndex
                };

                currentSettings.CustomizedLocations.DefinedLocationInfos.Add(tmpLoc);
            }

            //Sofia settings
            currentSettings.SofiaEnabledProtocol.Value = SofiaEnabledProtocol;
            currentSettings.SofiaCupsNumber.Value = SofiaCupsNumber;
            // Reads the single selected URL field, whichever of the two URL properties set it.
            currentSettings.SofiaServerUrl.Value = SofiaServerUrl;
            currentSettings.SofiaSslCertificate.Value = SofiaSslCertificateComboDs.SelectedItem.Value;
            currentSettings.SofiaSx2WebMacAddress.Value = SofiaSx2WebMacAddress;
            currentSettings.SofiaSx2WebSerialNumber.Value = SofiaSx2WebSerialNumber;
            currentSettings.SofiaSendTimeout.Value = SofiaSendTimeout;
            currentSettings.SofiaBulkTimeout.Value = SofiaBulkTimeout;
            currentSettings.SofiaBulkInterval.Value = SofiaBulkInterval;
            currentSettings.SofiaLibraryLockInterval.Value = SofiaLibraryLockInterval;
            currentSettings.SofiaCestTimeFormat.Value = SofiaCestTimeFormat;

            //SENTILO
            currentSettings.SentiloEnabledProtocol.Value = SentiloEnabledProtocol;

            //HTTPS settings
            currentSettings.HttpEnabled.Value = IsHttpEnabled;
            currentSettings.HttpsEnabled.Value = IsHttpsEnabled;
            currentSettings.HttpPort.Value = HttpPort;
            currentSettings.HttpsPort.Value = HttpsPort;
            currentSettings.HttpsForwardEnabled.Value = IsHttpsForwardEnabled;

            // Saving runs only after all values have been copied.
            ConfigurationModel.Instance.SaveActiveSubProjectSettings();

            // The tags are pushed to NameHelper after the save, so the naming uses the values just
            // stored.
            GetAllTagsForModules();
        }

        /// <summary>
        /// Sets each property through its setter, so every changed value raises its notification.
        /// Combo selections follow one pattern: if no option's Value equals the stored value, the
        /// option equal to the setting's Default is chosen; otherwise the matching option is. For
        /// example, a stored parity not among the options selects the default parity option, or
        /// null if the default is missing too. SingleOrDefault throws if two options share a value.
        /// </summary>
        private void LoadFromCurrentSubProjectSettings()
        {
            SubProjectSettingsModel tmpSettings = ConfigurationSettingsModel.Instance.CurrentSubProjectSettings;

            CurrentProjectName = tmpSettings.CurrentProjectName.Value;
            SenderName = tmpSettings.SenderName.Value;
            ServerSMTP = tmpSettings.ServerSMTP.Value;
            MailSubject = tmpSettings.MailSubject.Value;
            SmtpEnableSSL = tmpSettings.SmtpEnableSSL.Value;
            UsernameServerSMTP = tmpSettings.UsernameServerSMTP.Value;
            PasswordServerSMTP = tmpSettings.PasswordServerSMTP.Value;
            CustomerAddress = tmpSettings.CustomerAddress.Value;
            CustomerCity = tmpSettings.CustomerCity.Value;
            CustomerContactPerson = tmpSettings.CustomerContactPerson.Value;
            CustomerCountry = tmpSettings.CustomerCountry.Value;
            CustomerEmail = tmpSettings.CustomerEmail.Value;
            CustomerName = tmpSettings.CustomerName.Value;
            CustomerOrderInformation = tmpSettings.CustomerOrderInformation.Value;
            CustomerPhone = tmpSettings.CustomerPhone.Value;
            CustomerPostal = tmpSettings.CustomerPostal.Value;
            CustomerWebPage = tmpSettings.CustomerWebPage.Value;

            // Uses the same Value-then-Default selection pattern for the DMD time options.
            DmdTimeComboDs.SelectedItem = DmdTimeComboDs.ComboDataSource.All(d => d.Value != tmpSettings.DmdTime.Value) ? DmdTimeComboDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.DmdTime.Default) : DmdTimeComboDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.DmdTime.Value);
            // The interval is stored as text, so the options are matched by their text.
            DatabaseLoggingIntervalComboDs.SelectedItem = DatabaseLoggingIntervalComboDs.ComboDataSource.All(d => d.Value.ToString() != tmpSettings.DatabaseLoggingInterval.Value) ? DatabaseLoggingIntervalComboDs.ComboDataSource.SingleOrDefault(d => d.Value.ToString() == tmpSettings.DatabaseLoggingInterval.Default) : DatabaseLoggingIntervalComboDs.ComboDataSource.SingleOrDefault(d => d.Value.ToString() == tmpSettings.DatabaseLoggingInterval.Value);
            ShutdownRestoreInterval = tmpSettings.ShutdownRestoreInterval.Value;
            AnalogueOutputUpdateComboDs.SelectedItem = AnalogueOutputUpdateComboDs.ComboDataSource.All(d => d.Value != tmpSettings.AnalogueOutputUpdate.Value) ? AnalogueOutputUpdateComboDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.AnalogueOutputUpdate.Default) : AnalogueOutputUpdateComboDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.AnalogueOutputUpdate.Value);
            DisableLiveAnimations = tmpSettings.DisableLiveAnimations.Value;
            EnableSimpleLive = tmpSettings.EnableSimpleLive.Value;
            EnableCompileVersioning = tmpSettings.EnableCompileVersioning.Value;
            EnableCompatibilityMode = tmpSettings.EnableCompatibilityMode.Value;
            DelayTimeForSH2RE16A4 = tmpSettings.DelayTimeForSH2RE16A4.Value;
            Co2CalibrationEnable = tmpSettings.Co2CalibrationEnable.Value;
            // Goes through the Co2CalibrationDaysPeriod setter, which rebuilds
            // Co2CalibrationDaysPeriodList from the stored flag sum.
            Co2CalibrationDaysPeriod = tmpSettings.Co2CalibrationDaysPeriod.Value;
            Co2CalibrationPpmMinLevel = tmpSettings.Co2CalibrationPpmMinLevel.Value;
            Co2CalibrationMinSamples = tmpSettings.Co2CalibrationMinSamples.Value;
            IsMasterInputFilterEnabled = tmpSettings.IsMasterInputFilterEnabled.Value;
            //MMS SOAP DCT pilot
            PortSoapDct = tmpSettings.PortSoapDct.Value;
            SecurePortSoapDct = tmpSettings.SecurePortSoapDct.Value;
            SBWebIdentifier = tmpSettings.SBWebIdentifier.Value;

            BinaryInputInstanceStart = tmpSettings.BinaryInputInstanceStart.Value;
            BinaryOutputInstanceStart = tmpSettings.BinaryOutputInstanceStart.Value;
            AnalogInputInstanceStart = tmpSettings.AnalogInputInstanceStart.Value;
            AnalogOutputInstanceStart = tmpSettings.AnalogOutputInstanceStart.Value;
            MultistateOutputInstanceStart = tmpSettings.MultistateOutputInstanceStart.Value;
            MultistateInputInstanceStart = tmpSettings.MultistateInputInstanceStart.Value;
            BitStringInputStart = tmpSettings.BitStringInputStart.Value;
            AnalogueValueStart = tmpSettings.AnalogueValueStart.Value;
            UseAnalogueValueInsteadAnalogueInput = tmpSettings.UseAnalogueValueInsteadAnalogueInput.Value;
            EnableBBMD = tmpSettings.EnableBBMD.Value;
            IpAddBBMD = tmpSettings.IpAddBBMD.Value;
            IpAddBBMD2 = tmpSettings.IpAddBBMD2.Value;
            IpAddBBMD3 = tmpSettings.IpAddBBMD3.Value;
            SubnetMaskAddBBMD = tmpSettings.SubnetMaskAddBBMD.Value;
            SubnetMaskAddBBMD2 = tmpSettings.SubnetMaskAddBBMD2.Value;
            SubnetMaskAddBBMD3 = tmpSettings.SubnetMaskAddBBMD3.Value;
            DeviceComunicationControlPassword = tmpSettings.DeviceComunicationControlPassword.Value;
            // Blank stored text is accepted here; the constructor then replaces it with the
            // default device name.
            BacnetDeviceName = tmpSettings.BacnetDeviceName.Value;
            IsModbusTcpIpEnabled = tmpSettings.IsModbusTcpIpEnabled.Value;
            IsDataModbusInvertedEnabled = tmpSettings.IsDataModbusInvertedEnabled.Value;
            ModbusPortTCP = tmpSettings.ModbusPortTCP.Value;
            IsModbusRTUEnabled = tmpSettings.IsModbusRTUEnabled.Value;
            IsDataModbusRTUInvertedEnabled = tmpSettings.IsDataModbusRTUInvertedEnabled.Value;
            // The baud rate, parity and stop bit selections each fall back to their Default when
            // the stored value is not among the options.
            ModbusBaudRateComboDs.SelectedItem = ModbusBaudRateComboDs.ComboDataSource.All(d => d.Value != tmpSettings.ModbusBaudRate.Value) ? ModbusBaudRateComboDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.ModbusBaudRate.Default) : ModbusBaudRateComboDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.ModbusBaudRate.Value);
            ModbusParityComboDs.SelectedItem = ModbusParityComboDs.ComboDataSource.All(d => d.Value != tmpSettings.ModbusParity.Value) ? ModbusParityComboDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.ModbusParity.Default) : ModbusParityComboDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.ModbusParity.Value);
            ModbusStopBitComboDs.SelectedItem = ModbusStopBitComboDs.ComboDataSource.All(d => d.Value != tmpSettings.ModbusStopBit.Value) ? ModbusStopBitComboDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.ModbusStopBit.Default) : ModbusStopBitComboDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.ModbusStopBit.Value);
            // Unlike the other combos, this has no Default fallback. A stored activation type not
            // among the options leaves SelectedItem null unless the modem type handler replaces
            // it.
            ModemActivationDs.SelectedItem = ModemActivationDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.ModemActivationType.Value);
            // Setting the modem type can trigger ModemTypeDs_PropertyChanged. For a type that does
            // not activate the modem, the handler selects the Eth0Check activation and the "0"
            // periodic reset, overriding the activation loaded just above.
            ModemTypeDs.SelectedItem = ModemTypeDs.ComboDataSource.All(d => d.Value != tmpSettings.ModemType.Value) ? ModemTypeDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.ModemType.Default) : ModemTypeDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.ModemType.Value);
            // Runs after the modem type, so the stored periodic reset, or its default, replaces
            // any selection the handler made.
            ModemPeriodicResetDs.SelectedItem = ModemPeriodicResetDs.ComboDataSource.All(d => d.Value != tmpSettings.ModemPeriodicReset.Value) ? ModemPeriodicResetDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.ModemPeriodicReset.Default) : ModemPeriodicResetDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.ModemPeriodicReset.Value);
            ModemPingReset = tmpSettings.ModemPingReset.Value;
            ModemPingResetHost = tmpSettings.ModemPingResetHost.Value;
            Modem4G = tmpSettings.Modem4G.Value;
            PPPModemAPN = tmpSettings.PPPModemAPN.Value;
            PPPModemConnectionNumber = tmpSettings.PPPModemConnectionNumber.Value;
            PPPModemUsername = tmpSettings.PPPModemUsername.Value;
            PPPModemPassword = tmpSettings.PPPModemPassword.Value;
            IsModuleDefaultEnabledInModbus = tmpSettings.IsModuleDefaultEnabledInModbus.Value;
            IsFunctionDefaultEnabledInModbus = tmpSettings.IsFunctionDefaultEnabledInModbus.Value;

            TagMASTERGENERATOR = tmpSettings.TagMASTERGENERATOR.Value;
            TagDIMMER = tmpSettings.TagDIMMER.Value;
            TagHUMSENSOR = tmpSettings.TagHUMSENSOR.Value;
            TagINPUTMODULE = tmpSettings.TagINPUTMODULE.Value;
            TagIOMODULE = tmpSettings.TagIOMODULE.Value;
            TagANALOGUEINPUT = tmpSettings.TagANALOGUEINPUT.Value;
            TagKEYPAD = tmpSettings.TagKEYPAD.Value;
            TagLUXSENSOR = tmpSettings.TagLUXSENSOR.Value;
            TagANALOGUEOUTPUT = tmpSettings.TagANALOGUEOUTPUT.Value;
            TagPIR = tmpSettings.TagPIR.Value;
            TagRELAYMODULE = tmpSettings.TagRELAYMODULE.Value;
            TagROLLERBLINDMODULE = tmpSettings.TagROLLERBLINDMODULE.Value;
            TagSMOKESENSOR = tmpSettings.TagSMOKESENSOR.Value;
            TagSWITCH = tmpSettings.TagSWITCH.Value;
            TagTEMPDISPLAY = tmpSettings.TagTEMPDISPLAY.Value;
            TagTEMPSENSOR = tmpSettings.TagTEMPSENSOR.Value;
            TagTRIACMODULE = tmpSettings.TagTRIACMODULE.Value;
            TagWATERSENSOR = tmpSettings.TagWATERSENSOR.Value;
            TagWINDSENSOR = tmpSettings.TagWINDSENSOR.Value;
            TagCARPARK = tmpSettings.TagCARPARK.Value;
            TagWIRELESSBASE = tmpSettings.TagWIRELESSBASE.Value;
            TemperatureScale = tmpSettings.TemperatureScale.Value;

            //Customerized locations settings
            DicDefinedLoc.Clear();

            // DicDefinedLoc is cleared first, so loading twice does not duplicate entries. Each
            // stored ElementFam name is converted back to an ElementFamilies value.
            foreach (var tmpItem in tmpSettings.CustomizedLocations.DefinedLocationInfos)
            {
                var tmpDefinedLocation = new DefinedLocation()
                {
                    CustomName = tmpItem.CustomName,
                    ElementFam = FENTATIA.DataAccess.PlantDbManager.Common.Utils.ConvertToEnum<ElementFamilies>(tmpItem.ElementFam),
                    KeyIndex = tmpItem.KeyIndex
                };
                DicDefinedLoc.Add(tmpDefinedLocation);
            }

            //Sofia settings
            SofiaEnabledProtocol = tmpSettings.SofiaEnabledProtocol.Value;
            SofiaCupsNumber = tmpSettings.SofiaCupsNumber.Value;
            // Goes through the SofiaServerUrl setter, which takes the stored text only when no URL
            // is selected yet. In the constructor the field is still null, so any non-empty stored
            // URL is applied, and an empty one leaves no selection.
            SofiaServerUrl = tmpSettings.SofiaServerUrl.Value;
            // Uses the same Value-then-Default selection pattern as the other combos.
            SofiaSslCertificateComboDs.SelectedItem = SofiaSslCertificateComboDs.ComboDataSource.All(d => d.Value != tmpSettings.SofiaSslCertificate.Value) ? SofiaSslCertificateComboDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.SofiaSslCertificate.Default) : SofiaSslCertificateComboDs.ComboDataSource.SingleOrDefault(d => d.Value == tmpSettings.SofiaSslCertificate.Value);
            SofiaSx2WebMacAddress = tmpSettings.SofiaSx2WebMacAddress.Value;
            SofiaSx2WebSerialNumber = tmpSettings.SofiaSx2WebSerialNumber.Value;
            SofiaSendTimeout = tmpSettings.SofiaSendTimeout.Value;
            SofiaBulkTimeout = tmpSettings.SofiaBulkTimeout.Value;
            SofiaBulkInterval = tmpSettings.SofiaBulkInterval.Value;
            SofiaLibraryLockInterval = tmpSettings.SofiaLibraryLockInterval.Value;
            SofiaCestTimeFormat = tmpSettings.SofiaCestTimeFormat.Value;

            //SENTILO
            SentiloEnabledProtocol = tmpSettings.SentiloEnabledProtocol.Value;

            //Https settings
            IsHttpEnabled = tmpSettings.HttpEnabled.Value;
            // The HTTPS entries drop the Is prefix of the view-model properties they fill.
            IsHttpsEnabled = tmpSettings.HttpsEnabled.Value;
            HttpPort = tmpSettings.HttpPort.Value;
            HttpsPort = tmpSettings.HttpsPort.Value;
            IsHttpsForwardEnabled = tmpSettings.HttpsForwardEnabled.Value;
        }

        /// <summary>
        /// Pushes each tag property to NameHelper for its module family. There are 22 calls for 21
        /// tag properties, because TagRELAYMODULE is sent for both the cabinet module and the
        /// environmental sensor family. It runs at the end of StoreToCurrentSubProjectSettings, and
        /// null or empty tags are passed on as they are.
        /// </summary>
        public void GetAllTagsForModules()
        {
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__MasterGenerator, TagMASTERGENERATOR);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__Dimmer, TagDIMMER);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__HumiditySensor, TagHUMSENSOR);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__InputModule, TagINPUTMODULE);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__IOModule, TagIOMODULE);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__AnalogueInput, TagANALOGUEINPUT);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__KeyPad, TagKEYPAD);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__LuxSensor, TagLUXSENSOR);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__AnalogueOutput, TagANALOGUEOUTPUT);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__MotionDetector, TagPIR);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__CabinetModule, TagRELAYMODULE);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__RollerblindModule, TagROLLERBLINDMODULE);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__SmokeDetector, TagSMOKESENSOR);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__LightSwitch, TagSWITCH);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__TempDisplay, TagTEMPDISPLAY);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__TempSensor, TagTEMPSENSOR);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__TriacModule, TagTRIACMODULE);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__WaterSensor, TagWATERSENSOR);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__WindSensor, TagWINDSENSOR);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__Wireless, TagWIRELESSBASE);
            // Reuses TagRELAYMODULE; there is no separate environmental sensor tag property.
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__EnvironmentalSensor, TagRELAYMODULE);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__CarPark, TagCARPARK);
        }

        /// <summary>
        /// Returns the NameHelper singleton on each call; nothing is cached in this view model.
        /// </summary>
        private static NameHelper GetNameHelper()
        {
            return NameHelper.GetInstance();
        }

        /// <summary>
        /// Option lists for the combo boxes. Each is created and initialised once in the
        /// constructor and exposed only through a property with a private setter.
        /// </summary>
        private ModemActivationTypesComboDataSource _modemActivationDs;
        private ModemTypeComboDataSource _modemTypeDs;
        private ModemPeriodicResetDataSource _modemPeriodicResetDs;
        private ModbusBaudRateComboDataSource _modbusBaudRateComboDs;
        private ModbusParityComboDataSource _modbusParityComboDs;
        private ModbusStopBitComboDataSource _modbusStopBitComboDs;
        private DatabaseLoggingIntervalComboDataSource _databaseLoggingIntervalComboDs;
        private DmdTimeComboDataSource _dmdTimeComboDs;
        private AnalogueOutputUpdateComboDataSource _analogueOutputUpdateComboDs;
        private SofiaSslCertificateComboDataSource _sofiaSslCertificateComboDs;

        /// <summary>
        /// Gets or sets the modem activation type combo data source.
        /// </summary>
        /// <value>The modem activation type combo data source.</value>
        public ModemActivationTypesComboDataSource ModemActivationDs
        {
            get
            {
                return _modemActivationDs;
            }

            // Private setter: only the constructor assigns it, and only a different instance
            // raises ModemActivationDs.
            private set
            {
                if (Equals(_modemActivationDs, value))
                {
                    return;
                }

                _modemActivationDs = value;
                OnPropertyChanged("ModemActivationDs");
            }
        }

        /// <summary>
        /// Gets or sets the modem type combo data source.
        /// </summary>
        /// <value>The modem type combo data source.</value>
        public ModemTypeComboDataSource ModemTypeDs
        {
            get
            {
                return _modemTypeDs;
            }

            // The constructor subscribes ModemTypeDs_PropertyChanged to the instance it assigns.
            // Replacing the instance through this setter would not move that subscription.
            private set
            {
                if (Equals(_modemTypeDs, value))
                {
                    return;
                }

                _modemTypeDs = value;
                OnPropertyChanged("ModemTypeDs");
            }
        }

        /// <summary>
        /// Gets or sets the modem periodic reset combo data source.
        /// </summary>
        /// <value>The modem periodic reset.</value>
        public ModemPeriodicResetDataSource ModemPeriodicResetDs
        {
            get
            {
                return _modemPeriodicResetDs;
            }

            // Its selection, not the ModemPeriodicReset property, is what gets loaded and stored.
            private set
            {
                if (Equals(_modemPeriodicResetDs, value))
                {
                    return;
                }

                _modemPeriodicResetDs = value;
                OnPropertyChanged("ModemPeriodicResetDs");
            }
        }

        /// <summary>
        /// Gets or sets the modbus baud rate combo data source.
        /// </summary>
        /// <value>The modbus baud rate combo data source.</value>
        public ModbusBaudRateComboDataSource ModbusBaudRateComboDs
        {
            get
            {
                return _modbusBaudRateComboDs;
            }

            // The selected value is stored under ModbusBaudRate; an unknown stored value falls
            // back to the default option.
            private set
            {
                if (Equals(_modbusBaudRateComboDs, value))
                {
                    return;
                }

                _modbusBaudRateComboDs = value;
                OnPropertyChanged("ModbusBaudRateComboDs");
            }
        }

        /// <summary>
        /// Gets or sets the modbus parity combo data source.
        /// </summary>
        /// <value>The modbus parity combo data source.</value>
        public ModbusParityComboDataSource ModbusParityComboDs
        {
            get
            {
                return _modbusParityComboDs;
            }

            private set
            {
                if (Equals(_modbusParityComboDs, value))
                {
                    return;
                }

                _modbusParityComboDs = value;
                OnPropertyChanged("ModbusParityComboDs");
            }
        }

        /// <summary>
        /// Gets or sets the modbus stop bit combo data source.
        /// </summary>
        /// <value>The modbus stop bit combo data source.</value>
        public ModbusStopBitComboDataSource ModbusStopBitComboDs
        {
            get
            {
                return _modbusStopBitComboDs;
            }

            private set
            {
                if (Equals(_modbusStopBitComboDs, value))
                {
                    return;
                }

                _modbusStopBitComboDs = value;
                OnPropertyChanged("ModbusStopBitComboDs");
            }
        }

        /// <summary>
        /// Gets or sets the database logging interval combo data source.
        /// </summary>
        /// <value>The database logging interval combo data source.</value>
        public DatabaseLoggingIntervalComboDataSource DatabaseLoggingIntervalComboDs
        {
            get
            {
                return _databaseLoggingIntervalComboDs;
            }

            // Its option values are matched and stored as text, unlike the other combos.
            private set
            {
                if (Equals(_databaseLoggingIntervalComboDs, value))
                {
                    return;
                }

                _databaseLoggingIntervalComboDs = value;
                OnPropertyChanged("DatabaseLoggingIntervalComboDs");
            }
        }

        /// <summary>
        /// Gets or sets the dmd time combo data source.
        /// </summary>
        /// <value>The dmd time combo data source.</value>
        public DmdTimeComboDataSource DmdTimeComboDs
        {
            get
            {
                return _dmdTimeComboDs;
            }

            // The selected value is stored as it is under DmdTime.
            private set
            {
                if (Equals(_dmdTimeComboDs, value))
                {
                    return;
                }

                _dmdTimeComboDs = value;
                OnPropertyChanged("DmdTimeComboDs");
            }
        }

        /// <summary>
        /// Gets or sets the analogue output update combo data source.
        /// </summary>
        /// <value>The analogue output update combo data source.</value>
        public AnalogueOutputUpdateComboDataSource AnalogueOutputUpdateComboDs
        {
            get
            {
                return _analogueOutputUpdateComboDs;
            }

            private set
            {
                if (Equals(_analogueOutputUpdateComboDs, value))
                {
                    return;
                }

                _analogueOutputUpdateComboDs = value;
                OnPropertyChanged("AnalogueOutputUpdateComboDs");
            }
        }

        /// <summary>
        /// Gets or sets the Sofia SSL certificate combo data source.
        /// </summary>
        /// <value>The Sofia SSL certificate combo data source.</value>
        public SofiaSslCertificateComboDataSource SofiaSslCertificateComboDs
        {
            get
            {
                return _sofiaSslCertificateComboDs;
            }

            // The selection is stored under SofiaSslCertificate with the same Value-then-Default
            // fallback when loading.
            private set
            {
                if (Equals(_sofiaSslCertificateComboDs, value))
                {
                    return;
                }

                _sofiaSslCertificateComboDs = value;
                OnPropertyChanged("SofiaSslCertificateComboDs");
            }
        }


        #region  Selection Handlers

        /// <summary>
        /// Handles the PropertyChanged event of the ModemTypeDs data source.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void ModemTypeDs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignores notifications for other properties and for a cleared selection, so clearing
            // the modem type leaves both flags as they were.
            if ((ModemTypeDs.SelectedItem != null) && (e.PropertyName.Equals("SelectedItem")))
            {
                // Recomputes both enablement flags from the new modem type value.
                IsModemEnabled = ModemType.ActivatesModem(ModemTypeDs.SelectedItem.Value);
                IsModemDataSettingsEnabled = ModemType.RequiresDataConnectionSetup(ModemTypeDs.SelectedItem.Value);
                // For a type that does not activate the modem, the activation is forced to the
                // Eth0Check option and the periodic reset to the option whose value is "0".
                // SingleOrDefault leaves a selection null if that option is missing.
                if (!IsModemEnabled)
                {
                    ModemActivationDs.SelectedItem = ModemActivationDs.ComboDataSource.SingleOrDefault(d => d.Value == "Eth0Check");
                    ModemPeriodicResetDs.SelectedItem = ModemPeriodicResetDs.ComboDataSource.SingleOrDefault(d => d.Value == "0");
                }
            }
        }
        #endregion

        /// <summary>
        /// A plain key and label pair with no change notification, so editing Text after the view
        /// has read it does not refresh the view. Key holds the Days flag value cast to int.
        /// </summary>
        public class Co2CalibrationDayItem
        {
            private string _text;
            private int _key;
            
            public string Text { get { return _text; } set { _text = value; } }
            public int Key { get { return _key; } set { _key = value;} }
        }
        
    }
}
