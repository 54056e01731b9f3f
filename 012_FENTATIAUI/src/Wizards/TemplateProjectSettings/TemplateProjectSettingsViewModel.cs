/*
 * Edits the project template settings in a wizard page. It copies the stored template values from
 * the shared ConfigurationSettingsModel.Instance.TemplateSettings into bindable properties, lets
 * the view change them, and writes them back and persists them on request. The constructor builds
 * the combo data sources and the CO2 day items, attaches the modem-type handler and then calls
 * LoadFromTemplateSettings, so properties and combo selections are filled before any caller sees
 * the object. Plain values are copied one to one, combo selections are matched against each data
 * source's items with a fallback to the setting's Default, and the customized locations and car
 * park colours are rebuilt from their collections. Edits are kept only when
 * StoreToTemplateSettings runs, which reads every combo's SelectedItem.Value, fills the shared
 * settings object and then calls ConfigurationModel.Instance.SaveTemplateSettings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.UI.Common;
using FENTATIA.UI.Common.ComboBoxes;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.DataSources;
using FENTATIA.UI.Extensions;
using CommonReference = FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    /// <summary>
    /// OnPropertyChanged is not declared in this class and reaches it through BaseWizardViewModel.
    /// Every setter passes a literal property name, so a renamed property must also get its string
    /// renamed, or its bindings stop refreshing.
    /// </summary>
    public class TemplateProjectSettingsViewModel : BaseWizardViewModel
    {
        #region Getter and Setter (Properties)

        /// <summary>
        /// Starts with a built-in device name. The constructor writes this same text back after
        /// loading when the loaded name is blank or whitespace, so once construction finishes the
        /// name is never blank.
        /// </summary>
        private string _bacnetDeviceName = "UWP30RSEXXX Universal Web Platform";

        #region Interlinked Properties

        /// <summary>
        /// Read-only pair of server host names offered through SofiaServerUrls. This class never
        /// changes the list, and it is kept apart from the selected URL, which can hold any text
        /// loaded from the settings.
        /// </summary>
        private readonly ObservableCollection<string> _sofiaServerUrls = new ObservableCollection<string> { "pmubatch.utility.example", "pmubatchpre.utility.example" };

        #endregion

        #region Fields

        /// <summary>
        /// Created empty in the constructor and exposed through AdditionalUserNTPservers. Changes
        /// to its items are announced by the ObservableCollection itself.
        /// </summary>
        private ObservableCollection<string> _additionalUserNTPservers;
        private int _analogInputInstanceStart;
        private int _analogOutputInstanceStart;
        private int _analogueValueStart;
        private int _binaryInputInstanceStart;
        private int _binaryOutputInstanceStart;
        private int _bitStringValueStart;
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
        private bool _useAnalogueValueInsteadAnalogueInput;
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
        private int _delayTimeForSH2RE16A4;
        private bool _co2CalibrationEnable;
        /// <summary>
        /// Holds the seven selectable day items whose Key values are the bits 1, 2, 4, 8, 16, 32
        /// and 64. The days actually chosen are kept separately in _co2CalibrationDaysPeriodList as
        /// plain numbers.
        /// </summary>
        private ObservableCollection<Co2CalibrationDayItem> _co2CalibrationDaysPeriodCollection;
        private int _co2CalibrationMinSamples;
        private int _co2CalibrationPpmMinLevel;
        private bool _internetDataTimeUpdateEnable;
        private string _mailSubject;
        private bool _smtpEnableSSL;
        private int _multistateInputInstanceStart;
        private int _multistateOutputInstanceStart;
        private string _passwordServerSMTP;
        private int _sBWebIdentifier;
        private TimeZoneInfo _selectedFuse;
        private string _senderName;
        private string _serverSMTP;
        private int _shutdownRestoreInterval;
        private int _temperatureScale;
        private ObservableCollection<TimeZoneInfo> _timeZonesList;
        private string _usernameServerSMTP;
        /// <summary>
        /// Boxed int day bits that are currently selected. Co2CalibrationDaysPeriod sums them, so
        /// every element must be an int and each bit should appear once: {1, 64} gives 65, while a
        /// second 1 would raise the sum to 66 and mark a different day.
        /// </summary>
        private List<object> _co2CalibrationDaysPeriodList;

        #region Elements Tags

        private string _TagANALOGUEOUTPUT;
        private string _tagANALOGUEINPUT;
        private string _tagDIMMER;
        private string _tagHUMSENSOR;
        private string _tagINPUTMODULE;
        private string _tagIOMODULE;
        private string _tagKEYPAD;
        private string _tagLUXSENSOR;
        private string _tagMASTERGENERATOR;
        private string _tagPIR;
        private string _tagRELAYMODULE;
        private string _tagROLLERBLINDMODULE;
        private string _tagSMOKESENSOR;
        private string _tagSWITCH;
        private string _tagTEMPDISPLAY;
        private string _tagTEMPSENSOR;
        private string _tagTRIACMODULE;
        private string _tagWATERSENSOR;
        private string _tagWINDSENSOR;
        private string _tagCARPARK;
        private string _tagWIRELESSBASE;

        #endregion

        #region Modem

        /// <summary>
        /// PPP modem values are strings copied unchanged between these fields and the settings
        /// entries of the same names. The password is held here as plain text.
        /// </summary>
        private string _PPPModemAPN;
        private string _PPPModemConnectionNumber;
        private string _PPPModemPassword;
        private string _PPPModemUsername;

        #endregion

        #region Protocols

        #region Modbus

        private bool _isDataModbusInvertedEnabled;
        private bool _isDataModbusRTUInvertedEnabled;
        private bool _isModbusRTUEnabled;
        private bool _isModbusTcpIpEnabled;
        private string _modemPeriodicReset;
        private bool _modemPingReset;
        private string _modemPingResetHost;
        private bool _modem4G;
        private int _modbusId;
        private int _modbusPortTCP;
        private bool _isModuleDefaultEnabledInModbus;
        private bool _isFunctionDefaultEnabledInModbus;
        private bool _isMasterInputFilterEnabled;
        private int _portSoapDct;
        private int _securePortSoapDct;
        private bool _isModemEnabled;
        private bool _isModemDataSettingsEnabled;

        #endregion

        #region  Sentilo, Sofia

        private bool _sofiaEnabledProtocol;
        private string _sofiaCupsNumber;
        private string _sofiaSx2WebSerialNumber;
        private string _sofiaSx2WebMacAddress;
        private int _sofiaServerPort;
        private bool _sofiaCestTimeFormat;
        private int _sofiaSendTimeout;
        private int _sofiaBulkTimeout;
        private int _sofiaBulkInterval;
        private int _sofiaLibraryLockInterval;
        /// <summary>
        /// Shared by SelectedSofiaServerUrl and SofiaServerUrl. It starts null, and that null is
        /// what lets the first non-empty SofiaServerUrl assignment, made during loading, become the
        /// selection.
        /// </summary>
        private string _selectedSofiaServerUrl;
        private bool _sentiloEnabledProtocol;

        #endregion

        #endregion

        #region Configuration

        /// <summary>
        /// Car park colours keyed by category number. LoadFromTemplateSettings clears and refills
        /// this same instance, and StoreToTemplateSettings merges its entries into the settings
        /// rather than replacing them.
        /// </summary>
        private Dictionary<int, CarParkColor> _colorCategory;
        private bool _isSbp2Web24Controller;
        private bool _isSbp2Cpy24Controller;
        /// <summary>
        /// These HTTP and HTTPS flags and ports round-trip with the HttpEnabled, HttpsEnabled,
        /// HttpPort, HttpsPort and HttpsForwardEnabled settings. The settings names drop the Is
        /// prefix used on this side.
        /// </summary>
        private bool _isHttpEnabled;
        private bool _isHttpsEnabled;
        private int _httpPort;
        private int _httpsPort;
        private bool _isHttpsForwardEnabled;

        #endregion

        #endregion

        #region ComboDataSources

        /// <summary>
        /// Each combo data source is created and initialized once in the constructor and exposed
        /// through a property with a private setter. After construction this class only changes
        /// their SelectedItem.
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
        private SystemLanguageComboDataSource _systemLanguageComboDs;
        private SofiaSslCertificateComboDataSource _sofiaSslCertificateComboDs;

        #endregion

        #region CurrentInstallationAndCollections

        /// <summary>
        /// Public field, not a property. Replacing the collection raises no change notification, so
        /// callers work on its contents instead. LoadFromTemplateSettings clears and refills it,
        /// and StoreToTemplateSettings copies it out in full.
        /// </summary>
        public ObservableCollection<DefinedLocation> DicDefinedLoc;
        /// <summary>
        /// Calls Installation.GetInstance on every read. Nothing is cached in this view model.
        /// </summary>
        public Installation CurrInstallation => Installation.GetInstance();

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters here. The data sources must be initialized before the modem flags read
        /// ModemTypeDs.SelectedItem. The handler is attached before LoadFromTemplateSettings, so a
        /// selection-change notification raised while the saved modem type is loaded recomputes the
        /// flags from that type.
        /// </summary>
        public TemplateProjectSettingsViewModel()
        {
            // Written straight to the field, so no AdditionalUserNTPservers notification is raised
            // for this first value.
            _additionalUserNTPservers = new ObservableCollection<string>();

            DicDefinedLoc = new ObservableCollection<DefinedLocation>();
            // This dictionary instance stays in place for the life of the view model. Loading
            // clears and refills it instead of assigning a new one, so the ColorCategory setter
            // runs only here.
            ColorCategory = new Dictionary<int, CarParkColor>();

            ModemActivationDs = new ModemActivationTypesComboDataSource();
            // Each InitComboDataSource call must fill its source's items before
            // LoadFromTemplateSettings searches them by Value. The modem flags below also read
            // this source's SelectedItem.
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

            SystemLanguageComboDs = new SystemLanguageComboDataSource();
            SystemLanguageComboDs.InitComboDataSource();

            SofiaSslCertificateComboDs = new SofiaSslCertificateComboDataSource();
            SofiaSslCertificateComboDs.InitComboDataSource();

            // The day item collection and the selected-days list are created before any item is
            // added. The Co2CalibrationDaysPeriod getter would fail on a null list if
            // LoadFromTemplateSettings ran first.
            Co2CalibrationDaysPeriodCollection = new ObservableCollection<Co2CalibrationDayItem>();
            Co2CalibrationDaysPeriodList = new List<object>();

            // Keys are the powers of two from 1 for Sunday to 64 for Saturday. They match the
            // constants the Co2CalibrationDaysPeriod setter adds, so Monday and Friday together
            // sum to 2 + 32 = 34.
            this.Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem { Key = 1, Text = UILabels.Sunday.Localize() });
            this.Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem { Key = 2, Text = UILabels.Monday.Localize() });
            this.Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem { Key = 4, Text = UILabels.Tuesday.Localize() });
            this.Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem { Key = 8, Text = UILabels.Wednesday.Localize() });
            this.Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem { Key = 16, Text = UILabels.Thursday.Localize() });
            this.Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem { Key = 32, Text = UILabels.Friday.Localize() });
            this.Co2CalibrationDaysPeriodCollection.Add(new Co2CalibrationDayItem { Key = 64, Text = UILabels.Saturday.Localize() });

            // Computed from whatever item InitComboDataSource left selected, before the saved
            // modem type is loaded. ModemTypeDs.SelectedItem has to be non-null at this point.
            // These flags are not saved and are only derived from the selected type.
            IsModemEnabled = CommonReference.ModemType.ActivatesModem(ModemTypeDs.SelectedItem.Value);
            IsModemDataSettingsEnabled = CommonReference.ModemType.RequiresDataConnectionSetup(ModemTypeDs.SelectedItem.Value);

            // Attached after the initial flags are set and before loading. If the data source
            // reports the loaded ModemType selection, IsModemEnabled and
            // IsModemDataSettingsEnabled follow the saved type instead of the initial one.
            ModemTypeDs.PropertyChanged += ModemTypeDs_PropertyChanged;

            // Fills the bound properties from the shared template settings. Each setter raises its
            // notification as the value arrives, except where the value equals the one already
            // held.
            LoadFromTemplateSettings();

            // Runs after loading, so a blank or whitespace-only name read from the settings is
            // replaced by the built-in one. The field is written directly, so no BacnetDeviceName
            // notification is raised for this reset. The settings object keeps its blank value
            // until StoreToTemplateSettings writes the new name back.
            if (_bacnetDeviceName.Trim() == string.Empty)
            {
                _bacnetDeviceName = "UWP30RSEXXX Universal Web Platform";
            };
        }

        #endregion

        #region ViewModelGetterAndSetters

        #region ScheduledActions

        /// <summary>
        /// The mail settings in this region each round-trip with the template setting of the same
        /// name. Strings are compared by value, so assigning equal text raises no notification.
        /// </summary>
        public string MailSubject
        {
            get => _mailSubject;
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
        /// Copied to and from SmtpEnableSSL. Setting the check box to its current state raises
        /// nothing, because the bool comparison returns early.
        /// </summary>
        public bool SmtpEnableSSL
        {
            get => _smtpEnableSSL;
            set
            {
                if (_smtpEnableSSL != value)
                {
                    _smtpEnableSSL = value;
                    OnPropertyChanged("SmtpEnableSSL");
                }
            }
        }

        /// <summary>
        /// Plain text copied unchanged to the SenderName setting. No format check is applied before
        /// it is stored.
        /// </summary>
        public string SenderName
        {
            get => _senderName;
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
        /// Copied as given to ServerSMTP. This class does not check that the text is a reachable
        /// host.
        /// </summary>
        public string ServerSMTP
        {
            get => _serverSMTP;
            set
            {
                if (_serverSMTP != value)
                {
                    _serverSMTP = value;
                    OnPropertyChanged("ServerSMTP");
                }
            }
        }

        /// <summary>
        /// Copied to UsernameServerSMTP independently of the password. Either can be empty or null
        /// when stored.
        /// </summary>
        public string UsernameServerSMTP
        {
            get => _usernameServerSMTP;
            set
            {
                if (_usernameServerSMTP != value)
                {
                    _usernameServerSMTP = value;
                    OnPropertyChanged("UsernameServerSMTP");
                }
            }
        }

        /// <summary>
        /// Held in this field as plain text and copied unchanged to and from PasswordServerSMTP.
        /// </summary>
        public string PasswordServerSMTP
        {
            get => _passwordServerSMTP;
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
        /// Replacing the list notifies bindings. Items added to or removed from the same list are
        /// announced by the ObservableCollection instead.
        /// </summary>
        public ObservableCollection<TimeZoneInfo> TimeZonesList
        {
            get => _timeZonesList;
            set
            {
                if (_timeZonesList != value)
                {
                    _timeZonesList = value;
                    OnPropertyChanged("TimeZonesList");
                }
            }
        }

        #endregion

        #region Advanced

        /// <summary>
        /// Copied to and from the SBWebIdentifier setting on the Advanced tab. No range check is
        /// applied here, so any int reaches the settings.
        /// </summary>
        public int SBWebIdentifier
        {
            get => _sBWebIdentifier;
            set
            {
                if (_sBWebIdentifier != value)
                {
                    _sBWebIdentifier = value;
                    OnPropertyChanged("SBWebIdentifier");
                }
            }
        }

        /// <summary>
        /// Each instance start in this region is an independent int copied straight to the setting
        /// of the same name. This class does not compare the start values with one another.
        /// </summary>
        public int BinaryInputInstanceStart
        {
            get => _binaryInputInstanceStart;
            set
            {
                if (_binaryInputInstanceStart != value)
                {
                    _binaryInputInstanceStart = value;
                    OnPropertyChanged("BinaryInputInstanceStart");
                }
            }
        }

        public int BinaryOutputInstanceStart
        {
            get => _binaryOutputInstanceStart;
            set
            {
                if (_binaryOutputInstanceStart != value)
                {
                    _binaryOutputInstanceStart = value;
                    OnPropertyChanged("BinaryOutputInstanceStart");
                }
            }
        }


        public int AnalogInputInstanceStart
        {
            get => _analogInputInstanceStart;
            set
            {
                if (_analogInputInstanceStart != value)
                {
                    _analogInputInstanceStart = value;
                    OnPropertyChanged("AnalogInputInstanceStart");
                }
            }
        }

        public int MultistateOutputInstanceStart
        {
            get => _multistateOutputInstanceStart;
            set
            {
                if (_multistateOutputInstanceStart != value)
                {
                    _multistateOutputInstanceStart = value;
                    OnPropertyChanged("MultistateOutputInstanceStart");
                }
            }
        }

        public int MultistateInputInstanceStart
        {
            get => _multistateInputInstanceStart;
            set
            {
                if (_multistateInputInstanceStart != value)
                {
                    _multistateInputInstanceStart = value;
                    OnPropertyChanged("MultistateInputInstanceStart");
                }
            }
        }

        /// <summary>
        /// Backed by _bitStringValueStart and copied to and from the BitStringInputStart setting.
        /// The field name and the property name differ while meaning the same value.
        /// </summary>
        public int BitStringInputStart
        {
            get => _bitStringValueStart;
            set
            {
                if (_bitStringValueStart != value)
                {
                    _bitStringValueStart = value;
                    OnPropertyChanged("BitStringInputStart");
                }
            }
        }

        /// <summary>
        /// Copied to and from AnalogueValueStart. It is not adjusted when
        /// UseAnalogueValueInsteadAnalogueInput changes.
        /// </summary>
        public int AnalogueValueStart
        {
            get => _analogueValueStart;
            set
            {
                if (_analogueValueStart != value)
                {
                    _analogueValueStart = value;
                    OnPropertyChanged("AnalogueValueStart");
                }
            }
        }

        public int AnalogOutputInstanceStart
        {
            get => _analogOutputInstanceStart;
            set
            {
                if (_analogOutputInstanceStart != value)
                {
                    _analogOutputInstanceStart = value;
                    OnPropertyChanged("AnalogOutputInstanceStart");
                }
            }
        }

        /// <summary>
        /// Flag copied to and from UseAnalogueValueInsteadAnalogueInput. Flipping it does not
        /// change any of the instance start numbers in this class.
        /// </summary>
        public bool UseAnalogueValueInsteadAnalogueInput
        {
            get => _useAnalogueValueInsteadAnalogueInput;
            set
            {
                if (_useAnalogueValueInsteadAnalogueInput != value)
                {
                    _useAnalogueValueInsteadAnalogueInput = value;
                    OnPropertyChanged("UseAnalogueValueInsteadAnalogueInput");
                }
            }
        }

        /// <summary>
        /// The three address and mask pairs below are loaded and stored whatever this flag holds.
        /// Clearing it does not clear them.
        /// </summary>
        public bool EnableBBMD
        {
            get => _enableBBMD;
            set
            {
                if (_enableBBMD != value)
                {
                    _enableBBMD = value;
                    OnPropertyChanged("EnableBBMD");
                }
            }
        }

        /// <summary>
        /// Kept as raw text. No address format check happens here, and the second and third
        /// addresses follow the same rule.
        /// </summary>
        public string IpAddBBMD
        {
            get => _ipAddBBMD;
            set
            {
                if (_ipAddBBMD != value)
                {
                    _ipAddBBMD = value;
                    OnPropertyChanged("IpAddBBMD");
                }
            }
        }

        public string IpAddBBMD2
        {
            get => _ipAddBBMD2;
            set
            {
                if (_ipAddBBMD2 != value)
                {
                    _ipAddBBMD2 = value;
                    OnPropertyChanged("IpAddBBMD2");
                }
            }
        }

        public string IpAddBBMD3
        {
            get => _ipAddBBMD3;
            set
            {
                if (_ipAddBBMD3 != value)
                {
                    _ipAddBBMD3 = value;
                    OnPropertyChanged("IpAddBBMD3");
                }
            }
        }

        /// <summary>
        /// Each subnet mask pairs with the IpAddBBMD of the same number only by name. This class
        /// does not check that the two are set together.
        /// </summary>
        public string SubnetMaskAddBBMD
        {
            get => _subnetMaskAddBBMD;
            set
            {
                if (_subnetMaskAddBBMD != value)
                {
                    _subnetMaskAddBBMD = value;
                    OnPropertyChanged("SubnetMaskAddBBMD");
                }
            }
        }

        public string SubnetMaskAddBBMD2
        {
            get => _subnetMaskAddBBMD2;
            set
            {
                if (_subnetMaskAddBBMD2 != value)
                {
                    _subnetMaskAddBBMD2 = value;
                    OnPropertyChanged("SubnetMaskAddBBMD2");
                }
            }
        }

        public string SubnetMaskAddBBMD3
        {
            get => _subnetMaskAddBBMD3;
            set
            {
                if (_subnetMaskAddBBMD3 != value)
                {
                    _subnetMaskAddBBMD3 = value;
                    OnPropertyChanged("SubnetMaskAddBBMD3");
                }
            }
        }


        /// <summary>
        /// Copied unchanged to and from the DeviceComunicationControlPassword setting, whose name
        /// keeps the same spelling.
        /// </summary>
        public string DeviceComunicationControlPassword
        {
            get => _deviceComunicationControlPassword;
            set
            {
                if (_deviceComunicationControlPassword != value)
                {
                    _deviceComunicationControlPassword = value;
                    OnPropertyChanged("DeviceComunicationControlPassword");
                }
            }
        }

        /// <summary>Gets or sets BACnet device name</summary>
        public string BacnetDeviceName
        {
            get => _bacnetDeviceName;
            set
            {
                // A blank value can be assigned here at any time. Only the constructor replaces a
                // blank loaded name with the built-in default.
                if (_bacnetDeviceName != value)
                {
                    _bacnetDeviceName = value;
                    OnPropertyChanged("BacnetDeviceName");
                }
            }
        }

        /// <summary>
        /// Plain int copied to and from ShutdownRestoreInterval. The other interval-like values on
        /// this tab are picked from combo data sources instead.
        /// </summary>
        public int ShutdownRestoreInterval
        {
            get => _shutdownRestoreInterval;
            set
            {
                if (_shutdownRestoreInterval != value)
                {
                    _shutdownRestoreInterval = value;
                    OnPropertyChanged("ShutdownRestoreInterval");
                }
            }
        }

        /// <summary>
        /// Int stored in the TemperatureScale setting. It is loaded and stored in the same block as
        /// the element tags, although it is not a tag.
        /// </summary>
        public int TemperatureScale
        {
            get => _temperatureScale;
            set
            {
                if (_temperatureScale != value)
                {
                    _temperatureScale = value;
                    OnPropertyChanged("TemperatureScale");
                }
            }
        }

        /// <summary>
        /// The live display flags are independent. Setting one does not change
        /// DisableLiveAnimations, EnableSimpleLive or the others.
        /// </summary>
        public bool DisableLiveAnimations
        {
            get => _disableLiveAnimations;
            set
            {
                if (_disableLiveAnimations != value)
                {
                    _disableLiveAnimations = value;
                    OnPropertyChanged("DisableLiveAnimations");
                }
            }
        }
        public bool EnableSimpleLive
        {
            get => _enableSimpleLive;
            set
            {
                if (_enableSimpleLive != value)
                {
                    _enableSimpleLive = value;
                    OnPropertyChanged("EnableSimpleLive");
                }
            }
        }

        /// <summary>
        /// Copied to and from EnableCompileVersioning with no dependency on the other flags in this
        /// region.
        /// </summary>
        public bool EnableCompileVersioning
        {
            get => _enableCompileVersioning;
            set
            {
                if (_enableCompileVersioning != value)
                {
                    _enableCompileVersioning = value;
                    OnPropertyChanged("EnableCompileVersioning");
                }
            }
        }

        /// <summary>
        /// Copied to and from EnableCompatibilityMode. Nothing else in this class reads it.
        /// </summary>
        public bool EnableCompatibilityMode
        {
            get => _enableCompatibilityMode;
            set
            {
                if (_enableCompatibilityMode != value)
                {
                    _enableCompatibilityMode = value;
                    OnPropertyChanged("EnableCompatibilityMode");
                }
            }
        }

        /// <summary>
        /// Swapping in another list also raises Co2CalibrationDaysPeriod, because that value is
        /// computed from the list.
        /// </summary>
        public List<object> Co2CalibrationDaysPeriodList
        {
            get => _co2CalibrationDaysPeriodList;
            set
            {
                // Equals(object, object) on two List instances compares references, so assigning
                // the same list raises nothing, even after its contents changed.
                if (Equals(_co2CalibrationDaysPeriodList, value)) return;
                _co2CalibrationDaysPeriodList = value;
                OnPropertyChanged("Co2CalibrationDaysPeriod");
                OnPropertyChanged("Co2CalibrationDaysPeriodList");
            }
        }

        /// <summary>
        /// The day items are built once in the constructor. Replacing the collection notifies
        /// bindings but does not touch the list of selected days.
        /// </summary>
        public ObservableCollection<Co2CalibrationDayItem> Co2CalibrationDaysPeriodCollection
        {
            get => _co2CalibrationDaysPeriodCollection;
            set
            {
                if (_co2CalibrationDaysPeriodCollection != value)
                {
                    _co2CalibrationDaysPeriodCollection = value;
                    OnPropertyChanged("Co2CalibrationDaysPeriodCollection");
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, the notification sits outside the change check. Every
        /// assignment raises DelayTimeForSH2RE16A4, changed or not.
        /// </summary>
        public int DelayTimeForSH2RE16A4
        {
            get => _delayTimeForSH2RE16A4;
            set
            {
                if (_delayTimeForSH2RE16A4 != value)
                {
                    _delayTimeForSH2RE16A4 = value;
                }
                OnPropertyChanged("DelayTimeForSH2RE16A4");
            }
        }
        /// <summary>
        /// Only the enable flag. The selected days, the ppm level and the sample count keep their
        /// values when it is switched off, and all are stored regardless.
        /// </summary>
        public bool Co2CalibrationEnable
        {
            get => _co2CalibrationEnable;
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
        /// Derived value with no field of its own. The getter sums the selected bits, and the
        /// setter rebuilds the selected-days list from the bits of the given number.
        /// </summary>
        public int Co2CalibrationDaysPeriod
        {
            // Example: a list holding 2, 16 and 64 gives 82, and an empty list gives 0. Cast<int>
            // requires every element to be a boxed int.
            get => Co2CalibrationDaysPeriodList.Cast<int>().Sum(item => item);
            set
            {
                // Reads the current sum first, so assigning the same total leaves the list
                // untouched and raises nothing. Loading a stored 0 onto an empty list is such a
                // case.
                if (Co2CalibrationDaysPeriod == value) return;
                // Convert.ToInt32 on an int returns it unchanged. The cast turns the number into
                // InstallationDocument.Days so each day can be tested with HasFlag.
                var days = (InstallationDocument.Days)Convert.ToInt32(value);
                // The same list instance is cleared and refilled in place. The
                // Co2CalibrationDaysPeriodList reference does not change, and no notification for
                // it is raised.
                Co2CalibrationDaysPeriodList.Clear();
                // Each set flag adds the constant equal to the matching item Key in
                // Co2CalibrationDaysPeriodCollection. The sum read back equals the assigned number
                // only when the Days flags use those same bit values.
                if (days.HasFlag(InstallationDocument.Days.Sunday))
                    Co2CalibrationDaysPeriodList.Add(1);
                if (days.HasFlag(InstallationDocument.Days.Monday))
                    Co2CalibrationDaysPeriodList.Add(2);
                if (days.HasFlag(InstallationDocument.Days.Tuesday))
                    Co2CalibrationDaysPeriodList.Add(4);
                if (days.HasFlag(InstallationDocument.Days.Wednesday))
                    Co2CalibrationDaysPeriodList.Add(8);
                if (days.HasFlag(InstallationDocument.Days.Thursday))
                    Co2CalibrationDaysPeriodList.Add(16);
                if (days.HasFlag(InstallationDocument.Days.Friday))
                    Co2CalibrationDaysPeriodList.Add(32);
                if (days.HasFlag(InstallationDocument.Days.Saturday))
                    Co2CalibrationDaysPeriodList.Add(64);
                // Only this name is raised. Bindings to the list itself are not told about the
                // refill.
                OnPropertyChanged("Co2CalibrationDaysPeriod");
            }
        }
        /// <summary>
        /// Copied to and from Co2CalibrationPpmMinLevel. No range check is made here.
        /// </summary>
        public int Co2CalibrationPpmMinLevel
        {
            get => _co2CalibrationPpmMinLevel;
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
        /// Copied to and from Co2CalibrationMinSamples. Zero or negative counts pass through
        /// unchanged.
        /// </summary>
        public int Co2CalibrationMinSamples
        {
            get => _co2CalibrationMinSamples;
            set
            {
                if (_co2CalibrationMinSamples != value)
                {
                    _co2CalibrationMinSamples = value;
                    OnPropertyChanged("Co2CalibrationMinSamples");
                }
            }
        }

        #endregion

        #region Elements

        #region Customer

        /// <summary>Gets or sets Customer name</summary>
        public string CustomerName
        {
            // The customer fields are plain strings that round-trip with the settings of the same
            // names. A null read from the settings is held and written back as null.
            get => _customerName;
            set
            {
                if (_customerName != value)
                {
                    _customerName = value;
                    OnPropertyChanged("CustomerName");
                }
            }
        }

        /// <summary>Gets or sets Customer Address</summary>
        public string CustomerAddress
        {
            get => _customerAddress;
            set
            {
                if (_customerAddress != value)
                {
                    _customerAddress = value;
                    OnPropertyChanged("CustomerAddress");
                }
            }
        }

        /// <summary>Gets or sets Customer postal</summary>
        public string CustomerPostal
        {
            get => _customerPostal;
            set
            {
                if (_customerPostal != value)
                {
                    _customerPostal = value;
                    OnPropertyChanged("CustomerPostal");
                }
            }
        }

        /// <summary>Gets or sets Customer country</summary>
        public string CustomerCountry
        {
            get => _customerCountry;
            set
            {
                if (_customerCountry != value)
                {
                    _customerCountry = value;
                    OnPropertyChanged("CustomerCountry");
                }
            }
        }

        /// <summary>Gets or sets Customer City</summary>
        public string CustomerCity
        {
            get => _customerCity;
            set
            {
                if (_customerCity != value)
                {
                    _customerCity = value;
                    OnPropertyChanged("CustomerCity");
                }
            }
        }

        /// <summary>Gets or sets Customer phone</summary>
        public string CustomerPhone
        {
            get => _customerPhone;
            set
            {
                if (_customerPhone != value)
                {
                    _customerPhone = value;
                    OnPropertyChanged("CustomerPhone");
                }
            }
        }

        /// <summary>Gets or sets Customer eMail</summary>
        public string CustomerEmail
        {
            get => _customerEmail;
            set
            {
                if (_customerEmail != value)
                {
                    _customerEmail = value;
                    OnPropertyChanged("CustomerEmail");
                }
            }
        }

        /// <summary>Gets or sets Customer Web Page</summary>
        public string CustomerWebPage
        {
            get => _customerWebPage;
            set
            {
                if (_customerWebPage != value)
                {
                    _customerWebPage = value;
                    OnPropertyChanged("CustomerWebPage");
                }
            }
        }

        /// <summary>Gets or sets Customer contact person</summary>
        public string CustomerContactPerson
        {
            get => _customerContactPerson;
            set
            {
                if (_customerContactPerson != value)
                {
                    _customerContactPerson = value;
                    OnPropertyChanged("CustomerContactPerson");
                }
            }
        }

        /// <summary>Gets or sets Customer order information</summary>
        public string CustomerOrderInformation
        {
            get => _customerOrderInformation;
            set
            {
                if (_customerOrderInformation != value)
                {
                    _customerOrderInformation = value;
                    OnPropertyChanged("CustomerOrderInformation");
                }
            }
        }

        /// <summary>Gets or sets Actual project name</summary>
        public string CurrentProjectName
        {
            // Round-trips with the CurrentProjectName entry of the template settings. It is the
            // first value read in LoadFromTemplateSettings and the first written in
            // StoreToTemplateSettings.
            get => _currentProjectName;
            set
            {
                if (_currentProjectName != value)
                {
                    _currentProjectName = value;
                    OnPropertyChanged("CurrentProjectName");
                }
            }
        }

        #endregion

        #region System Settings

        /// <summary>Gets or sets Additional NTP Servers</summary>
        public ObservableCollection<string> AdditionalUserNTPservers
        {
            // Replacing the collection raises a notification. Adding or removing servers is
            // reported by the ObservableCollection itself, not by this setter.
            get => _additionalUserNTPservers;
            set
            {
                if (_additionalUserNTPservers != value)
                {
                    _additionalUserNTPservers = value;
                    OnPropertyChanged("AdditionalUserNTPservers");
                }
            }
        }

        /// <summary>
        /// Gets or sets Internet Update Date and Time.
        /// True value - Active
        /// False value - Inactive
        /// </summary>
        public bool InternetDataTimeUpdateEnable
        {
            get => _internetDataTimeUpdateEnable;
            set
            {
                if (_internetDataTimeUpdateEnable != value)
                {
                    _internetDataTimeUpdateEnable = value;
                    OnPropertyChanged("InternetDataTimeUpdateEnable");
                }
            }
        }

        /// <summary>Gets or sets System time fuse</summary>
        public TimeZoneInfo SelectedFuse
        {
            get => _selectedFuse;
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

        #region Elements Tags

        /// <summary>Gets or sets PIR expansion module label</summary>
        public string TagPIR
        {
            // Element tag labels are plain strings, each copied to and from the Tag setting of the
            // same name. None depends on another, so their load and store order has no effect.
            get => _tagPIR;
            set
            {
                if (_tagPIR != value)
                {
                    _tagPIR = value;
                    OnPropertyChanged("TagPIR");
                }
            }
        }

        /// <summary>Gets or sets Switch expansion module label</summary>
        public string TagSWITCH
        {
            get => _tagSWITCH;
            set
            {
                if (_tagSWITCH != value)
                {
                    _tagSWITCH = value;
                    OnPropertyChanged("TagSWITCH");
                }
            }
        }

        /// <summary>Gets or sets Analogue Input expansion module label</summary>
        public string TagANALOGUEINPUT
        {
            get => _tagANALOGUEINPUT;
            set
            {
                if (_tagANALOGUEINPUT != value)
                {
                    _tagANALOGUEINPUT = value;
                    OnPropertyChanged("TagANALOGUEINPUT");
                }
            }
        }

        /// <summary>Gets or sets Temp Display expansion module label</summary>
        public string TagTEMPDISPLAY
        {
            get => _tagTEMPDISPLAY;
            set
            {
                if (_tagTEMPDISPLAY != value)
                {
                    _tagTEMPDISPLAY = value;
                    OnPropertyChanged("TagTEMPDISPLAY");
                }
            }
        }

        /// <summary>Gets or sets Temp Sensor expansion module label</summary>
        public string TagTEMPSENSOR
        {
            get => _tagTEMPSENSOR;
            set
            {
                if (_tagTEMPSENSOR != value)
                {
                    _tagTEMPSENSOR = value;
                    OnPropertyChanged("TagTEMPSENSOR");
                }
            }
        }

        /// <summary>Gets or sets Humidity Sensor expansion module label</summary>
        public string TagHUMSENSOR
        {
            get => _tagHUMSENSOR;
            set
            {
                if (_tagHUMSENSOR != value)
                {
                    _tagHUMSENSOR = value;
                    OnPropertyChanged("TagHUMSENSOR");
                }
            }
        }

        /// <summary>Gets or sets Lumination Sensor expansion module label</summary>
        public string TagLUXSENSOR
        {
            get => _tagLUXSENSOR;
            set
            {
                if (_tagLUXSENSOR != value)
                {
                    _tagLUXSENSOR = value;
                    OnPropertyChanged("TagLUXSENSOR");
                }
            }
        }

        /// <summary>Gets or sets Keypad expansion module label</summary>
        public string TagKEYPAD
        {
            get => _tagKEYPAD;
            set
            {
                if (_tagKEYPAD != value)
                {
                    _tagKEYPAD = value;
                    OnPropertyChanged("TagKEYPAD");
                }
            }
        }

        /// <summary>Gets or sets Smoke Sensor expansion module label</summary>
        public string TagSMOKESENSOR
        {
            get => _tagSMOKESENSOR;
            set
            {
                if (_tagSMOKESENSOR != value)
                {
                    _tagSMOKESENSOR = value;
                    OnPropertyChanged("TagSMOKESENSOR");
                }
            }
        }

        /// <summary>Gets or sets Water Sensor expansion module label</summary>
        public string TagWATERSENSOR
        {
            get => _tagWATERSENSOR;
            set
            {
                if (_tagWATERSENSOR != value)
                {
                    _tagWATERSENSOR = value;
                    OnPropertyChanged("TagWATERSENSOR");
                }
            }
        }

        /// <summary>Gets or sets Analogue Output expansion module label</summary>
        public string TagANALOGUEOUTPUT
        {
            // Backed by _TagANALOGUEOUTPUT, the only tag field spelled with a capital T.
            get => _TagANALOGUEOUTPUT;
            set
            {
                if (_TagANALOGUEOUTPUT != value)
                {
                    _TagANALOGUEOUTPUT = value;
                    OnPropertyChanged("TagANALOGUEOUTPUT");
                }
            }
        }

        /// <summary>Gets or sets Input Module expansion module label</summary>
        public string TagINPUTMODULE
        {
            get => _tagINPUTMODULE;
            set
            {
                if (_tagINPUTMODULE != value)
                {
                    _tagINPUTMODULE = value;
                    OnPropertyChanged("TagINPUTMODULE");
                }
            }
        }

        /// <summary>Gets or sets Relay Module expansion module label</summary>
        public string TagRELAYMODULE
        {
            get => _tagRELAYMODULE;
            set
            {
                if (_tagRELAYMODULE != value)
                {
                    _tagRELAYMODULE = value;
                    OnPropertyChanged("TagRELAYMODULE");
                }
            }
        }

        /// <summary>Gets or sets IO Module expansion module label</summary>
        public string TagIOMODULE
        {
            get => _tagIOMODULE;
            set
            {
                if (_tagIOMODULE != value)
                {
                    _tagIOMODULE = value;
                    OnPropertyChanged("TagIOMODULE");
                }
            }
        }

        /// <summary>Gets or sets Roller Blind Module expansion module label</summary>
        public string TagROLLERBLINDMODULE
        {
            get => _tagROLLERBLINDMODULE;
            set
            {
                if (_tagROLLERBLINDMODULE != value)
                {
                    _tagROLLERBLINDMODULE = value;
                    OnPropertyChanged("TagROLLERBLINDMODULE");
                }
            }
        }

        /// <summary>Gets or sets Dimmer expansion module label</summary>
        public string TagDIMMER
        {
            get => _tagDIMMER;
            set
            {
                if (_tagDIMMER != value)
                {
                    _tagDIMMER = value;
                    OnPropertyChanged("TagDIMMER");
                }
            }
        }

        /// <summary>Gets or sets Master Generator expansion module label</summary>
        public string TagMASTERGENERATOR
        {
            get => _tagMASTERGENERATOR;
            set
            {
                if (_tagMASTERGENERATOR != value)
                {
                    _tagMASTERGENERATOR = value;
                    OnPropertyChanged("TagMASTERGENERATOR");
                }
            }
        }

        /// <summary>Gets or sets TRIAC Module expansion module label</summary>
        public string TagTRIACMODULE
        {
            get => _tagTRIACMODULE;
            set
            {
                if (_tagTRIACMODULE != value)
                {
                    _tagTRIACMODULE = value;
                    OnPropertyChanged("TagTRIACMODULE");
                }
            }
        }

        /// <summary>Gets or sets Wireless Base expansion module label</summary>
        public string TagWIRELESSBASE
        {
            get => _tagWIRELESSBASE;
            set
            {
                if (_tagWIRELESSBASE != value)
                {
                    _tagWIRELESSBASE = value;
                    OnPropertyChanged("TagWIRELESSBASE");
                }
            }
        }

        /// <summary> Gets or sets WindSensor label </summary>
        public string TagWINDSENSOR
        {
            get => _tagWINDSENSOR;
            set
            {
                if (_tagWINDSENSOR != value)
                {
                    _tagWINDSENSOR = value;
                    OnPropertyChanged("TagWINDSENSOR");
                }
            }
        }

        /// <summary>Gets or sets Car Park expansion module label</summary>
        public string TagCARPARK
        {
            get => _tagCARPARK;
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

        #region Protocols

        #region ModbusProtocol

        /// <summary> Gets or sets Modbus Tcp-Ip </summary>
        public bool IsModbusTcpIpEnabled
        {
            // Only the flag. ModbusPortTCP and ModbusId keep their values when TCP is switched
            // off, and all three are stored regardless.
            get => _isModbusTcpIpEnabled;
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
        /// Loaded and stored with the Configuration tab values rather than with the Modbus ones,
        /// though it is declared in this region.
        /// </summary>
        public bool IsMasterInputFilterEnabled
        {
            get => _isMasterInputFilterEnabled;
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
        /// The plain and secure ports are separate ints copied to PortSoapDct and
        /// SecurePortSoapDct. This class does not check that they differ or fall in a port range.
        /// </summary>
        public int PortSoapDct
        {
            get => _portSoapDct;
            set
            {
                if (_portSoapDct != value)
                {
                    _portSoapDct = value;
                    OnPropertyChanged("PortSoapDct");
                }
            }
        }

        public int SecurePortSoapDct
        {
            get => _securePortSoapDct;
            set
            {
                if (_securePortSoapDct != value)
                {
                    _securePortSoapDct = value;
                    OnPropertyChanged("SecurePortSoapDct");
                }
            }
        }

        /// <summary> Gets or sets Enable Invert Data Acess Bit </summary>
        public bool IsDataModbusInvertedEnabled
        {
            get => _isDataModbusInvertedEnabled;
            set
            {
                if (_isDataModbusInvertedEnabled != value)
                {
                    _isDataModbusInvertedEnabled = value;
                    OnPropertyChanged("IsDataModbusInvertedEnabled");
                }
            }
        }

        /// <summary> Gets or sets Modbus ID </summary>
        public int ModbusId
        {
            // Copied as given. No range is enforced before StoreToTemplateSettings writes it.
            get => _modbusId;
            set
            {
                if (_modbusId != value)
                {
                    _modbusId = value;
                    OnPropertyChanged("ModbusId");
                }
            }
        }

        /// <summary> Gets or sets Modbus PORT TCP </summary>
        public int ModbusPortTCP
        {
            // Copied to ModbusPortTCP without a range or clash check against the HTTP ports.
            get => _modbusPortTCP;
            set
            {
                if (_modbusPortTCP != value)
                {
                    _modbusPortTCP = value;
                    OnPropertyChanged("ModbusPortTCP");
                }
            }
        }

        /// <summary> Gets or sets True if Modbus RTU enabled communication</summary>
        public bool IsModbusRTUEnabled
        {
            // The serial parameters, baud rate, parity and stop bit, are combo selections stored
            // whatever this flag holds.
            get => _isModbusRTUEnabled;
            set
            {
                if (_isModbusRTUEnabled != value)
                {
                    _isModbusRTUEnabled = value;
                    OnPropertyChanged("IsModbusRTUEnabled");
                }
            }
        }

        /// <summary>
        /// Independent of IsDataModbusInvertedEnabled. Each inversion flag is stored under its own
        /// setting.
        /// </summary>
        public bool IsDataModbusRTUInvertedEnabled
        {
            get => _isDataModbusRTUInvertedEnabled;
            set
            {
                if (_isDataModbusRTUInvertedEnabled != value)
                {
                    _isDataModbusRTUInvertedEnabled = value;
                    OnPropertyChanged("IsDataModbusRTUInvertedEnabled");
                }
            }
        }

        #endregion

        #region ModemProtocol

        /// <summary> Gets or sets Reset time control </summary>
        public string ModemPeriodicReset
        {
            get => _modemPeriodicReset;
            set
            {
                if (_modemPeriodicReset != value)
                {
                    _modemPeriodicReset = value;
                    OnPropertyChanged("ModemPeriodicReset");
                }
            }
        }

        /// <summary> Gets or sets Reset with internet connection failure </summary>
        public bool ModemPingReset
        {
            // Round-trips with ModemPingReset. ModemPingResetHost is stored independently of this
            // flag, even when the flag is off.
            get => _modemPingReset;
            set
            {
                if (_modemPingReset != value)
                {
                    _modemPingReset = value;
                    OnPropertyChanged("ModemPingReset");
                }
            }
        }

        /// <summary> Gets or sets Reset with internet connection failure host </summary>
        public string ModemPingResetHost
        {
            // Kept as raw text. No host format check happens here.
            get => _modemPingResetHost;
            set
            {
                if (_modemPingResetHost != value)
                {
                    _modemPingResetHost = value;
                    OnPropertyChanged("ModemPingResetHost");
                }
            }
        }

        /// <summary> Gets or sets 4G modem type usage </summary>
        public bool Modem4G
        {
            // Copied to and from Modem4G. It is not derived from the selected modem type.
            get => _modem4G;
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
        /// Derived rather than loaded. It is recomputed by CommonReference.ModemType.ActivatesModem
        /// in the constructor and in ModemTypeDs_PropertyChanged, and it is not written to the
        /// settings.
        /// </summary>
        public bool IsModemEnabled
        {
            get => _isModemEnabled;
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
        /// Derived the same way through RequiresDataConnectionSetup. The PPP fields below are
        /// loaded and stored whatever it holds.
        /// </summary>
        public bool IsModemDataSettingsEnabled
        {
            get => _isModemDataSettingsEnabled;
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

        /// <summary> Gets or sets PPP Modem APN </summary>
        public string PPPModemAPN
        {
            // The APN, connection number, username and password round-trip with the PPP settings
            // of the same names, independently of IsModemDataSettingsEnabled.
            get => _PPPModemAPN;
            set
            {
                if (_PPPModemAPN != value)
                {
                    _PPPModemAPN = value;
                    OnPropertyChanged("PPPModemAPN");
                }
            }
        }

        /// <summary> Gets or sets PPP Modem Connection Number </summary>
        public string PPPModemConnectionNumber
        {
            get => _PPPModemConnectionNumber;
            set
            {
                if (_PPPModemConnectionNumber != value)
                {
                    _PPPModemConnectionNumber = value;
                    OnPropertyChanged("PPPModemConnectionNumber");
                }
            }
        }

        /// <summary> Gets or sets PPP Modem Username </summary>
        public string PPPModemUsername
        {
            get => _PPPModemUsername;
            set
            {
                if (_PPPModemUsername != value)
                {
                    _PPPModemUsername = value;
                    OnPropertyChanged("PPPModemUsername");
                }
            }
        }

        /// <summary> Gets or sets PPP Modem Password </summary>
        public string PPPModemPassword
        {
            // Kept as plain text and copied unchanged to PPPModemPassword.
            get => _PPPModemPassword;
            set
            {
                if (_PPPModemPassword != value)
                {
                    _PPPModemPassword = value;
                    OnPropertyChanged("PPPModemPassword");
                }
            }
        }

        #endregion

        #region BACnetProtocol

        /// <summary> Gets or sets Enable for multi nodes </summary>
        public bool IsModuleDefaultEnabledInModbus
        {
            // Declared in the BACnet region but loaded and stored with the modem block, mapping to
            // the IsModuleDefaultEnabledInModbus setting.
            get => _isModuleDefaultEnabledInModbus;
            set
            {
                if (_isModuleDefaultEnabledInModbus != value)
                {
                    _isModuleDefaultEnabledInModbus = value;
                    OnPropertyChanged("IsModuleDefaultEnabledInModbus");
                }
            }
        }

        /// <summary> Gets or sets Enable for multi input/output bank</summary>
        public bool IsFunctionDefaultEnabledInModbus
        {
            // Pairs with IsModuleDefaultEnabledInModbus by name only. Setting one leaves the other
            // as it was.
            get => _isFunctionDefaultEnabledInModbus;
            set
            {
                if (_isFunctionDefaultEnabledInModbus != value)
                {
                    _isFunctionDefaultEnabledInModbus = value;
                    OnPropertyChanged("IsFunctionDefaultEnabledInModbus");
                }
            }
        }

        #endregion

        #region Sentilo and Sofia Protocol

        /// <summary>
        /// Sofia protocol flag. True value - Active / False value - Inactive
        /// </summary>
        public bool SofiaEnabledProtocol
        {
            // The Sofia fields below are loaded and stored whatever this flag holds. Turning it
            // off clears none of them.
            get => _sofiaEnabledProtocol;
            set
            {
                if (_sofiaEnabledProtocol != value)
                {
                    _sofiaEnabledProtocol = value;
                    OnPropertyChanged("SofiaEnabledProtocol");
                }
            }
        }

        /// <summary>
        /// Cups number for authentication
        /// </summary>
        public string SofiaCupsNumber
        {
            // Plain text copied to SofiaCupsNumber. No format check is made here.
            get => _sofiaCupsNumber;
            set
            {
                if (_sofiaCupsNumber != value)
                {
                    _sofiaCupsNumber = value;
                    OnPropertyChanged("SofiaCupsNumber");
                }
            }
        }

        /// <summary>
        /// Web serial number
        /// </summary>
        public string SofiaSx2WebSerialNumber
        {
            get => _sofiaSx2WebSerialNumber;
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
        /// Mac Address
        /// </summary>
        public string SofiaSx2WebMacAddress
        {
            get => _sofiaSx2WebMacAddress;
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
        /// Port for Sofia server
        /// </summary>
        public int SofiaServerPort
        {
            // Copied to SofiaServerPort as given. It is kept apart from the selected server URL.
            get => _sofiaServerPort;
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
        /// Exposes the fixed host list as a non-generic IEnumerable. Callers can enumerate it but
        /// cannot add to it without a cast.
        /// </summary>
        public IEnumerable SofiaServerUrls => _sofiaServerUrls;

        /// <summary>
        /// Server URL for Sofia
        /// </summary>
        public string SelectedSofiaServerUrl
        {
            // The comparison is ordinal, so values that differ only in letter case count as a
            // change and are stored.
            get => _selectedSofiaServerUrl;
            set
            {
                if (string.Equals(_selectedSofiaServerUrl, value, StringComparison.Ordinal))
                {
                    return;
                }

                _selectedSofiaServerUrl = value;
                // SofiaServerUrl reads the same field, so both names are raised to keep both
                // bindings in step.
                OnPropertyChanged("SofiaServerUrl");
                OnPropertyChanged("SelectedSofiaServerUrl");
            }
        }
        /// <summary>
        /// Second view of the same field. The getter returns the selection, and the setter adopts
        /// new text only while nothing is selected yet.
        /// </summary>
        public string SofiaServerUrl
        {
            get => _selectedSofiaServerUrl;
            set
            {
                if (string.Equals(_selectedSofiaServerUrl, value, StringComparison.Ordinal))
                {
                    return;
                }

                // Example: with no selection, setting "x" stores it through
                // SelectedSofiaServerUrl. With a selection already in place, a different value is
                // not stored, and the notification below makes bindings read the existing
                // selection again. LoadFromTemplateSettings relies on the first case, because the
                // field starts null.
                if (SelectedSofiaServerUrl == null && !string.IsNullOrEmpty(value))
                {
                    SelectedSofiaServerUrl = value;
                }
                OnPropertyChanged("SofiaServerUrl");
            }
        }

        /// <summary>
        /// Flag for cest time format. True value - Active / False value - Inactive
        /// </summary>
        public bool SofiaCestTimeFormat
        {
            get => _sofiaCestTimeFormat;
            set
            {
                if (_sofiaCestTimeFormat != value)
                {
                    _sofiaCestTimeFormat = value;
                    OnPropertyChanged("SofiaCestTimeFormat");
                }
            }
        }

        /// <summary>
        /// The Sofia timeouts and intervals are ints copied to the settings of the same names. No
        /// unit or range is applied here.
        /// </summary>
        public int SofiaSendTimeout
        {
            get => _sofiaSendTimeout;
            set
            {
                if (_sofiaSendTimeout != value)
                {
                    _sofiaSendTimeout = value;
                    OnPropertyChanged("SofiaSendTimeout");
                }
            }
        }

        public int SofiaBulkTimeout
        {
            get => _sofiaBulkTimeout;
            set
            {
                if (_sofiaBulkTimeout != value)
                {
                    _sofiaBulkTimeout = value;
                    OnPropertyChanged("SofiaBulkTimeout");
                }
            }
        }

        public int SofiaBulkInterval
        {
            get => _sofiaBulkInterval;
            set
            {
                if (_sofiaBulkInterval != value)
                {
                    _sofiaBulkInterval = value;
                    OnPropertyChanged("SofiaBulkInterval");
                }
            }
        }

        public int SofiaLibraryLockInterval
        {
            get => _sofiaLibraryLockInterval;
            set
            {
                if (_sofiaLibraryLockInterval != value)
                {
                    _sofiaLibraryLockInterval = value;
                    OnPropertyChanged("SofiaLibraryLockInterval");
                }
            }
        }

        /// <summary>
        /// Sentilo protocol flag. True value - Active / False value - Inactive
        /// </summary>
        public bool SentiloEnabledProtocol
        {
            // Independent of SofiaEnabledProtocol. This class does not keep the two protocols
            // exclusive.
            get => _sentiloEnabledProtocol;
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

        #endregion

        #region Configuration

        /// <summary>
        /// Only the constructor assigns this property. Afterwards the dictionary is changed in
        /// place by LoadFromTemplateSettings.
        /// </summary>
        public Dictionary<int, CarParkColor> ColorCategory
        {
            get => _colorCategory;
            set
            {
                // Equals(object, object) on dictionaries compares references, so refilling the
                // same dictionary raises no ColorCategory notification.
                if (Equals(_colorCategory, value)) return;
                _colorCategory = value;
                OnPropertyChanged("ColorCategory");
            }
        }

        /// <summary>
        /// The two controller flags are independent bools. This class does not keep them exclusive.
        /// </summary>
        public bool IsSbp2Web24Controller
        {
            get => _isSbp2Web24Controller;
            set
            {
                if (_isSbp2Web24Controller == value)
                {
                    return;
                }

                _isSbp2Web24Controller = value;
                OnPropertyChanged("IsSbp2Web24Controller");
            }
        }

        public bool IsSbp2Cpy24Controller
        {
            get => _isSbp2Cpy24Controller;
            set
            {
                if (_isSbp2Cpy24Controller == value)
                {
                    return;
                }

                _isSbp2Cpy24Controller = value;
                OnPropertyChanged("IsSbp2Cpy24Controller");
            }
        }

        /// <summary>
        /// Maps to the HttpEnabled setting. Disabling it leaves HttpPort as it was, and the port is
        /// still stored.
        /// </summary>
        public bool IsHttpEnabled
        {
            get => _isHttpEnabled;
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

        public bool IsHttpsEnabled
        {
            get => _isHttpsEnabled;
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
        /// Ports are copied as given. No range check and no clash check with HttpsPort happen here.
        /// </summary>
        public int HttpPort
        {
            get => _httpPort;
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

        public int HttpsPort
        {
            get => _httpsPort;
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
        /// Copied to HttpsForwardEnabled whatever IsHttpsEnabled holds.
        /// </summary>
        public bool IsHttpsForwardEnabled
        {
            get => _isHttpsForwardEnabled;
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

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Copies each template setting into its property. Combo-backed settings are resolved to an
        /// item of the matching data source, and the two keyed collections are rebuilt. It needs
        /// the data sources initialized, and only the constructor calls it.
        /// </summary>
        private void LoadFromTemplateSettings()
        {
            // Reads the shared instance. Edits made through this view model reach it only when
            // StoreToTemplateSettings runs.
            TemplateSettingsModel tmpSettings = ConfigurationSettingsModel.Instance.TemplateSettings;

            /// Schedule actions Tab
            CurrentProjectName = tmpSettings.CurrentProjectName.Value;
            // Each read takes the setting's Value. Assigning through the properties raises a
            // notification for every value that differs from the one already held.
            SenderName = tmpSettings.SenderName.Value;
            ServerSMTP = tmpSettings.ServerSMTP.Value;
            MailSubject = tmpSettings.MailSubject.Value;
            SmtpEnableSSL = tmpSettings.SmtpEnableSSL.Value;
            UsernameServerSMTP = tmpSettings.UsernameServerSMTP.Value;
            PasswordServerSMTP = tmpSettings.PasswordServerSMTP.Value;

            /// Configuration Tab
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
            // All on an empty data source is true, so the Default branch runs and then finds
            // nothing. SingleOrDefault yields null when no item matches and throws when two items
            // share the value. Example: if the stored value is missing from the list but the
            // Default is present, the Default item is selected.
            DmdTimeComboDs.SelectedItem = //select the default element if does not exist in layout list
                DmdTimeComboDs.ComboDataSource.All(d => d.Value != tmpSettings.DmdTime.Value)
                ? (from d in DmdTimeComboDs.ComboDataSource
                   where d.Value == tmpSettings.DmdTime.Default
                   select d).SingleOrDefault()
                : (from d in DmdTimeComboDs.ComboDataSource
                   where d.Value == tmpSettings.DmdTime.Value
                   select d).SingleOrDefault();
            // The interval is stored as text, so the options are matched by their text.
            DatabaseLoggingIntervalComboDs.SelectedItem =
                DatabaseLoggingIntervalComboDs.ComboDataSource.All(d => d.Value.ToString() != tmpSettings.DatabaseLoggingInterval.Value)
                ? (from d in DatabaseLoggingIntervalComboDs.ComboDataSource
                   where d.Value.ToString() == tmpSettings.DatabaseLoggingInterval.Default
                   select d).SingleOrDefault()
                : (from d in DatabaseLoggingIntervalComboDs.ComboDataSource
                   where d.Value.ToString() == tmpSettings.DatabaseLoggingInterval.Value
                   select d).SingleOrDefault();
            // Plain int, so there is no fallback step. The stored number is taken as it is.
            ShutdownRestoreInterval = tmpSettings.ShutdownRestoreInterval.Value;
            // Same fallback as above. An unknown stored update value selects the item whose Value
            // equals the Default.
            AnalogueOutputUpdateComboDs.SelectedItem =   //select the default element if does not exist in layout list
                AnalogueOutputUpdateComboDs.ComboDataSource.All(d => d.Value != tmpSettings.AnalogueOutputUpdate.Value)
                ? (from d in AnalogueOutputUpdateComboDs.ComboDataSource
                   where d.Value == tmpSettings.AnalogueOutputUpdate.Default
                   select d).SingleOrDefault()
                : (from d in AnalogueOutputUpdateComboDs.ComboDataSource
                   where d.Value == tmpSettings.AnalogueOutputUpdate.Value
                   select d).SingleOrDefault();
            // The language follows the same rule. If neither the stored value nor the Default is
            // among the items, the selection becomes null.
            SystemLanguageComboDs.SelectedItem =  //select the default element if does not exist in layout list
                SystemLanguageComboDs.ComboDataSource.All(d => d.Value != tmpSettings.SystemLanguage.Value)
                ? (from d in SystemLanguageComboDs.ComboDataSource
                   where d.Value == tmpSettings.SystemLanguage.Default
                   select d).SingleOrDefault()
                : (from d in SystemLanguageComboDs.ComboDataSource
                   where d.Value == tmpSettings.SystemLanguage.Value
                   select d).SingleOrDefault();
            // The live flags are copied one by one and do not depend on the combo selections
            // above.
            DisableLiveAnimations = tmpSettings.DisableLiveAnimations.Value;
            EnableSimpleLive = tmpSettings.EnableSimpleLive.Value;
            EnableCompileVersioning = tmpSettings.EnableCompileVersioning.Value;
            EnableCompatibilityMode = tmpSettings.EnableCompatibilityMode.Value;
            DelayTimeForSH2RE16A4 = tmpSettings.DelayTimeForSH2RE16A4.Value;
            Co2CalibrationEnable = tmpSettings.Co2CalibrationEnable.Value;
            // Goes through the computed setter, which turns the stored bit mask into entries of
            // Co2CalibrationDaysPeriodList. Example: 65 yields the entries 1 and 64 when the Days
            // flags use the same bits as the day Keys.
            Co2CalibrationDaysPeriod = tmpSettings.Co2CalibrationDaysPeriod.Value; ;
            Co2CalibrationPpmMinLevel = tmpSettings.Co2CalibrationPpmMinLevel.Value; ;
            Co2CalibrationMinSamples = tmpSettings.Co2CalibrationMinSamples.Value;
            IsMasterInputFilterEnabled = tmpSettings.IsMasterInputFilterEnabled.Value;
            PortSoapDct = tmpSettings.PortSoapDct.Value;
            SecurePortSoapDct = tmpSettings.SecurePortSoapDct.Value;

            /// Advanced Tab 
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
            // A blank name loaded here is replaced by the default in the constructor right after
            // this method returns.
            BacnetDeviceName = tmpSettings.BacnetDeviceName.Value;

            /// Protocol Tab
            // Modbus Protocol
            IsModbusTcpIpEnabled = tmpSettings.IsModbusTcpIpEnabled.Value;
            IsDataModbusInvertedEnabled = tmpSettings.IsDataModbusInvertedEnabled.Value;
            ModbusPortTCP = tmpSettings.ModbusPortTCP.Value;
            ModbusId = tmpSettings.ModbusId.Value;
            IsModbusRTUEnabled = tmpSettings.IsModbusRTUEnabled.Value;
            IsDataModbusRTUInvertedEnabled = tmpSettings.IsDataModbusRTUInvertedEnabled.Value;
            // Baud rate, parity and stop bit each fall back to their Default in the same way when
            // the stored value matches no item.
            ModbusBaudRateComboDs.SelectedItem =   //select the default element if does not exist in layout list
                ModbusBaudRateComboDs.ComboDataSource.All(d => d.Value != tmpSettings.ModbusBaudRate.Value)
                ? (from d in ModbusBaudRateComboDs.ComboDataSource
                   where d.Value == tmpSettings.ModbusBaudRate.Default
                   select d).SingleOrDefault()
                : (from d in ModbusBaudRateComboDs.ComboDataSource
                   where d.Value == tmpSettings.ModbusBaudRate.Value
                   select d).SingleOrDefault();
            ModbusParityComboDs.SelectedItem =    //select the default element if does not exist in layout list
                ModbusParityComboDs.ComboDataSource.All(d => d.Value != tmpSettings.ModbusParity.Value)
                ? (from d in ModbusParityComboDs.ComboDataSource
                   where d.Value == tmpSettings.ModbusParity.Default
                   select d).SingleOrDefault()
                : (from d in ModbusParityComboDs.ComboDataSource
                   where d.Value == tmpSettings.ModbusParity.Value
                   select d).SingleOrDefault();
            ModbusStopBitComboDs.SelectedItem =     //select the default element if does not exist in layout list
                ModbusStopBitComboDs.ComboDataSource.All(d => d.Value != tmpSettings.ModbusStopBit.Value)
                ? (from d in ModbusStopBitComboDs.ComboDataSource
                   where d.Value == tmpSettings.ModbusStopBit.Default
                   select d).SingleOrDefault()
                : (from d in ModbusStopBitComboDs.ComboDataSource
                   where d.Value == tmpSettings.ModbusStopBit.Value
                   select d).SingleOrDefault();

            // Modem Protoco
            ModemActivationDs.SelectedItem = (from d in ModemActivationDs.ComboDataSource
                                              where d.Value == tmpSettings.ModemActivationType.Value
                                              select d).SingleOrDefault();
            // The activation type was selected just above with no Default fallback, so an unknown
            // stored type leaves it null. This assignment may then fire
            // ModemTypeDs_PropertyChanged. When the loaded type does not activate the modem, the
            // handler replaces the activation selection with the Eth0Check item and the periodic
            // reset with the "0" item.
            ModemTypeDs.SelectedItem = ModemTypeDs.ComboDataSource.All(d => d.Value != tmpSettings.ModemType.Value)
                                        ? (from d in ModemTypeDs.ComboDataSource
                                           where d.Value == tmpSettings.ModemType.Default
                                           select d).SingleOrDefault()
                                        : (from d in ModemTypeDs.ComboDataSource
                                           where d.Value == tmpSettings.ModemType.Value
                                           select d).SingleOrDefault();
            // Set after the modem type. A stored periodic reset therefore replaces the "0" item
            // the handler may have chosen, while the activation type keeps the handler's choice
            // because it was assigned earlier.
            ModemPeriodicResetDs.SelectedItem =     //select the default element if does not exist in layout list
                ModemPeriodicResetDs.ComboDataSource.All(d => d.Value != tmpSettings.ModemPeriodicReset.Value)
                ? (from d in ModemPeriodicResetDs.ComboDataSource
                   where d.Value == tmpSettings.ModemPeriodicReset.Default
                   select d).SingleOrDefault()
                : (from d in ModemPeriodicResetDs.ComboDataSource
                   where d.Value == tmpSettings.ModemPeriodicReset.Value
                   select d).SingleOrDefault();
            ModemPingReset = tmpSettings.ModemPingReset.Value;
            ModemPingResetHost = tmpSettings.ModemPingResetHost.Value;
            Modem4G = tmpSettings.Modem4G.Value;

            // The PPP values are loaded whatever IsModemDataSettingsEnabled holds, so they survive
            // switching the modem type back and forth.
            PPPModemAPN = tmpSettings.PPPModemAPN.Value;
            PPPModemConnectionNumber = tmpSettings.PPPModemConnectionNumber.Value;
            PPPModemUsername = tmpSettings.PPPModemUsername.Value;
            PPPModemPassword = tmpSettings.PPPModemPassword.Value;

            IsModuleDefaultEnabledInModbus = tmpSettings.IsModuleDefaultEnabledInModbus.Value;
            IsFunctionDefaultEnabledInModbus = tmpSettings.IsFunctionDefaultEnabledInModbus.Value;

            /// Elements Tab 
            TagMASTERGENERATOR = tmpSettings.TagMASTERGENERATOR.Value;
            // Tag labels are copied one to one. Their order among themselves has no effect.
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
            // Numeric setting loaded with the tags.
            TemperatureScale = tmpSettings.TemperatureScale.Value;

            // Customized locations

            DicDefinedLoc.Clear();

            // Rebuilds the locations in settings order. The family text is turned into an
            // ElementFamilies value by ConvertToEnum, which mirrors the ToString written by
            // StoreToTemplateSettings.
            foreach (TemplateSettingsModel.CustomizedLocationInfo cLocInfos in tmpSettings.CustomizedLocations.DefinedLocationInfos)
            {
                // A new DefinedLocation is made for each entry, so wizard edits reach the settings
                // only through StoreToTemplateSettings.
                DefinedLocation DinLoc = new DefinedLocation
                {
                    CustomName = cLocInfos.CustomName,
                    ElementFam = FENTATIA.DataAccess.PlantDbManager.Common.Utils.ConvertToEnum<ElementFamilies>(cLocInfos.ElementFam),
                    KeyIndex = cLocInfos.KeyIndex

                };

                DicDefinedLoc.Add(DinLoc);
            }

            /// Protocol Tab 
            // SOFIA

            SofiaEnabledProtocol = tmpSettings.SofiaEnabledProtocol.Value;
            SofiaCupsNumber = tmpSettings.SofiaCupsNumber.Value;
            // Uses SofiaServerUrl rather than SelectedSofiaServerUrl. Because the selection is
            // still null on this first load, a non-empty stored URL is adopted as the selection
            // even if it is not one of SofiaServerUrls. An empty or null stored URL leaves the
            // selection null.
            SofiaServerUrl = tmpSettings.SofiaServerUrl.Value;
            // The certificate choice falls back to its Default like the other combos.
            SofiaSslCertificateComboDs.SelectedItem = //select the default element if does not exist in layout list
            SofiaSslCertificateComboDs.ComboDataSource.All(d => d.Value != tmpSettings.SofiaSslCertificate.Value)
            ? (from d in SofiaSslCertificateComboDs.ComboDataSource
               where d.Value == tmpSettings.SofiaSslCertificate.Default
               select d).SingleOrDefault()
                : (from d in SofiaSslCertificateComboDs.ComboDataSource
                   where d.Value == tmpSettings.SofiaSslCertificate.Value
                   select d).SingleOrDefault();
            // The remaining Sofia values are plain copies with no fallback step.
            SofiaSx2WebMacAddress = tmpSettings.SofiaSx2WebMacAddress.Value;
            SofiaSx2WebSerialNumber = tmpSettings.SofiaSx2WebSerialNumber.Value;
            SofiaSendTimeout = tmpSettings.SofiaSendTimeout.Value;
            SofiaBulkTimeout = tmpSettings.SofiaBulkTimeout.Value;
            SofiaBulkInterval = tmpSettings.SofiaBulkInterval.Value;
            SofiaLibraryLockInterval = tmpSettings.SofiaLibraryLockInterval.Value;
            SofiaCestTimeFormat = tmpSettings.SofiaCestTimeFormat.Value;
            SentiloEnabledProtocol = tmpSettings.SentiloEnabledProtocol.Value;

            IsSbp2Web24Controller = tmpSettings.IsSbp2Web24Controller.Value;
            IsSbp2Cpy24Controller = tmpSettings.IsSbp2Cpy24Controller.Value;

            // Clears the existing dictionary instead of replacing it, so bindings keep the same
            // instance and the ColorCategory setter is not called.
            ColorCategory.Clear();
            foreach (KeyValuePair<int, TemplateSettingsModel.CarParkColorInfo> colorInfo in tmpSettings.CarParkColors.CarParkColorInfos)
            {
                // Each colour is copied field by field into a new CarParkColor. Later edits do not
                // change the settings' CarParkColorInfo objects until StoreToTemplateSettings
                // copies them back.
                CarParkColor cpc = new CarParkColor
                {
                    Red = colorInfo.Value.Red,
                    Green = colorInfo.Value.Green,
                    Blue = colorInfo.Value.Blue,
                    CategoryNameLabel = colorInfo.Value.CategoryNameLabel

                };
                // The settings key is kept unchanged, so the same category number finds the entry
                // when it is merged back on store.
                ColorCategory.Add(colorInfo.Key, cpc);
            }

            /// Configuration Tab
            IsHttpEnabled = tmpSettings.HttpEnabled.Value;
            IsHttpsEnabled = tmpSettings.HttpsEnabled.Value;
            // Ports are loaded after their enable flags, though neither depends on the other here.
            HttpPort = tmpSettings.HttpPort.Value;
            HttpsPort = tmpSettings.HttpsPort.Value;
            IsHttpsForwardEnabled = tmpSettings.HttpsForwardEnabled.Value;
        }

        /// <summary>
        /// Writes the bound values back into the shared TemplateSettings and then saves them. It
        /// reads SelectedItem.Value of each combo data source, so each must hold a selection when
        /// this is called.
        /// </summary>
        public void StoreToTemplateSettings()
        {
            // This is the same shared instance the load read from. Assignments land in it
            // immediately, before the save call at the end.
            TemplateSettingsModel tmpSettings = ConfigurationSettingsModel.Instance.TemplateSettings;

            // Plain properties are written as they are now, including nulls and blanks, with no
            // validation.
            tmpSettings.CurrentProjectName.Value = CurrentProjectName;
            tmpSettings.SenderName.Value = SenderName;
            tmpSettings.ServerSMTP.Value = ServerSMTP;
            tmpSettings.UsernameServerSMTP.Value = UsernameServerSMTP;
            tmpSettings.MailSubject.Value = MailSubject;
            tmpSettings.SmtpEnableSSL.Value = SmtpEnableSSL;
            tmpSettings.PasswordServerSMTP.Value = PasswordServerSMTP;
            tmpSettings.CustomerAddress.Value = CustomerAddress;
            tmpSettings.CustomerCity.Value = CustomerCity;
            tmpSettings.CustomerContactPerson.Value = CustomerContactPerson;
            tmpSettings.CustomerCountry.Value = CustomerCountry;
            tmpSettings.CustomerEmail.Value = CustomerEmail;
            tmpSettings.CustomerName.Value = CustomerName;
            tmpSettings.CustomerOrderInformation.Value = CustomerOrderInformation;
            tmpSettings.CustomerPhone.Value = CustomerPhone;
            tmpSettings.CustomerPostal.Value = CustomerPostal;
            tmpSettings.CustomerWebPage.Value = CustomerWebPage;
            // Stored as text while the other combos store Value directly.
            tmpSettings.DatabaseLoggingInterval.Value = DatabaseLoggingIntervalComboDs.SelectedItem.Value.ToString();
            // Combo-backed settings take the Value of the selected item, not its display text.
            tmpSettings.DmdTime.Value = DmdTimeComboDs.SelectedItem.Value;
            tmpSettings.ShutdownRestoreInterval.Value = ShutdownRestoreInterval;
            tmpSettings.AnalogueOutputUpdate.Value = AnalogueOutputUpdateComboDs.SelectedItem.Value;
            // The language is written as the selected item's Value, the same key
            // LoadFromTemplateSettings matches against.
            tmpSettings.SystemLanguage.Value = SystemLanguageComboDs.SelectedItem.Value;
            tmpSettings.DisableLiveAnimations.Value = DisableLiveAnimations;
            tmpSettings.EnableSimpleLive.Value = EnableSimpleLive;
            tmpSettings.EnableCompileVersioning.Value = EnableCompileVersioning;
            tmpSettings.ModemPingReset.Value = ModemPingReset;
            tmpSettings.ModemPingResetHost.Value = ModemPingResetHost;
            tmpSettings.Modem4G.Value = Modem4G;
            tmpSettings.EnableCompatibilityMode.Value = EnableCompatibilityMode;
            tmpSettings.DelayTimeForSH2RE16A4.Value = DelayTimeForSH2RE16A4;
            tmpSettings.Co2CalibrationEnable.Value = Co2CalibrationEnable;
            // Reads the computed sum of the selected day bits. Example: days 1 and 64 selected
            // store 65.
            tmpSettings.Co2CalibrationDaysPeriod.Value = Co2CalibrationDaysPeriod;
            tmpSettings.Co2CalibrationPpmMinLevel.Value = Co2CalibrationPpmMinLevel;
            tmpSettings.Co2CalibrationMinSamples.Value = Co2CalibrationMinSamples;
            tmpSettings.IsMasterInputFilterEnabled.Value = IsMasterInputFilterEnabled;
            tmpSettings.PortSoapDct.Value = PortSoapDct;
            tmpSettings.SecurePortSoapDct.Value = SecurePortSoapDct;

            /// Avanced
            tmpSettings.SBWebIdentifier.Value = SBWebIdentifier;
            // The Advanced values are copied back under the same names they were read from.
            tmpSettings.BinaryInputInstanceStart.Value = BinaryInputInstanceStart;
            tmpSettings.BinaryOutputInstanceStart.Value = BinaryOutputInstanceStart;
            tmpSettings.AnalogInputInstanceStart.Value = AnalogInputInstanceStart;
            tmpSettings.AnalogOutputInstanceStart.Value = AnalogOutputInstanceStart;
            tmpSettings.MultistateOutputInstanceStart.Value = MultistateOutputInstanceStart;
            tmpSettings.MultistateInputInstanceStart.Value = MultistateInputInstanceStart;
            tmpSettings.BitStringInputStart.Value = BitStringInputStart;
            tmpSettings.AnalogueValueStart.Value = AnalogueValueStart;
            tmpSettings.UseAnalogueValueInsteadAnalogueInput.Value = UseAnalogueValueInsteadAnalogueInput;
            tmpSettings.EnableBBMD.Value = EnableBBMD;
            tmpSettings.IpAddBBMD.Value = IpAddBBMD;
            tmpSettings.IpAddBBMD2.Value = IpAddBBMD2;
            tmpSettings.IpAddBBMD3.Value = IpAddBBMD3;
            tmpSettings.SubnetMaskAddBBMD.Value = SubnetMaskAddBBMD;
            tmpSettings.SubnetMaskAddBBMD2.Value = SubnetMaskAddBBMD2;
            tmpSettings.SubnetMaskAddBBMD3.Value = SubnetMaskAddBBMD3;
            tmpSettings.DeviceComunicationControlPassword.Value = DeviceComunicationControlPassword;
            // Stores the name as it is now, which is the built-in default if the loaded name was
            // blank.
            tmpSettings.BacnetDeviceName.Value = BacnetDeviceName;

            /// Elements
            tmpSettings.TagMASTERGENERATOR.Value = TagMASTERGENERATOR;
            tmpSettings.TagDIMMER.Value = TagDIMMER;
            tmpSettings.TagHUMSENSOR.Value = TagHUMSENSOR;
            tmpSettings.TagINPUTMODULE.Value = TagINPUTMODULE;
            tmpSettings.TagIOMODULE.Value = TagIOMODULE;
            tmpSettings.TagANALOGUEINPUT.Value = TagANALOGUEINPUT;
            tmpSettings.TagKEYPAD.Value = TagKEYPAD;
            tmpSettings.TagLUXSENSOR.Value = TagLUXSENSOR;
            tmpSettings.TagANALOGUEOUTPUT.Value = TagANALOGUEOUTPUT;
            tmpSettings.TagPIR.Value = TagPIR;
            tmpSettings.TagRELAYMODULE.Value = TagRELAYMODULE;
            tmpSettings.TagROLLERBLINDMODULE.Value = TagROLLERBLINDMODULE;
            tmpSettings.TagSMOKESENSOR.Value = TagSMOKESENSOR;
            tmpSettings.TagSWITCH.Value = TagSWITCH;
            tmpSettings.TagTEMPDISPLAY.Value = TagTEMPDISPLAY;
            tmpSettings.TagTEMPSENSOR.Value = TagTEMPSENSOR;
            tmpSettings.TagTRIACMODULE.Value = TagTRIACMODULE;
            tmpSettings.TagWATERSENSOR.Value = TagWATERSENSOR;
            tmpSettings.TagWINDSENSOR.Value = TagWINDSENSOR;
            tmpSettings.TagCARPARK.Value = TagCARPARK;
            tmpSettings.TagWIRELESSBASE.Value = TagWIRELESSBASE;
            tmpSettings.TemperatureScale.Value = TemperatureScale;

            /// Protocol Tab
            // Modem Protocol
            tmpSettings.ModemActivationType.Value = ModemActivationDs.SelectedItem.Value;
            // Modem type, activation type and periodic reset come from the combo selections. A
            // type that disables the modem therefore stores the activation and reset items the
            // handler forced.
            tmpSettings.ModemType.Value = ModemTypeDs.SelectedItem.Value;
            tmpSettings.ModemPeriodicReset.Value = ModemPeriodicResetDs.SelectedItem.Value;
            tmpSettings.ModemPingReset.Value = ModemPingReset;
            tmpSettings.ModemPingResetHost.Value = ModemPingResetHost;
            tmpSettings.Modem4G.Value = Modem4G;
            // The PPP values are written whatever IsModemDataSettingsEnabled holds.
            tmpSettings.PPPModemAPN.Value = PPPModemAPN;
            tmpSettings.PPPModemConnectionNumber.Value = PPPModemConnectionNumber;
            tmpSettings.PPPModemUsername.Value = PPPModemUsername;
            tmpSettings.PPPModemPassword.Value = PPPModemPassword;
            /// Modbus Protocol
            tmpSettings.IsModuleDefaultEnabledInModbus.Value = IsModuleDefaultEnabledInModbus;
            tmpSettings.IsFunctionDefaultEnabledInModbus.Value = IsFunctionDefaultEnabledInModbus;
            tmpSettings.IsModbusTcpIpEnabled.Value = IsModbusTcpIpEnabled;
            tmpSettings.IsDataModbusInvertedEnabled.Value = IsDataModbusInvertedEnabled;
            tmpSettings.ModbusPortTCP.Value = ModbusPortTCP;
            tmpSettings.ModbusId.Value = ModbusId;
            tmpSettings.IsModbusRTUEnabled.Value = IsModbusRTUEnabled;
            tmpSettings.IsDataModbusRTUInvertedEnabled.Value = IsDataModbusRTUInvertedEnabled;
            // The Modbus serial settings take the selected items' Values. Each combo needs a
            // non-null selection here.
            tmpSettings.ModbusBaudRate.Value = ModbusBaudRateComboDs.SelectedItem.Value;
            tmpSettings.ModbusParity.Value = ModbusParityComboDs.SelectedItem.Value;
            tmpSettings.ModbusStopBit.Value = ModbusStopBitComboDs.SelectedItem.Value;

            // Customized locations
            tmpSettings.CustomizedLocations.DefinedLocationInfos.Clear();
            // The stored location list is fully replaced: it is cleared just above and refilled
            // from DicDefinedLoc, so removed locations disappear from the settings.
            foreach (DefinedLocation Newloc in DicDefinedLoc)
            {
                // ElementFam is written as the enum name text, the form LoadFromTemplateSettings
                // converts back.
                TemplateSettingsModel.CustomizedLocationInfo customizedLocation = new
                    TemplateSettingsModel.CustomizedLocationInfo
                {
                    CustomName = Newloc.CustomName,
                    ElementFam = Newloc.ElementFam.ToString(),
                    KeyIndex = Newloc.KeyIndex
                };
                tmpSettings.CustomizedLocations.DefinedLocationInfos.Add(customizedLocation);
            }

            /// Protocol Tab 
            // SOFIA
            tmpSettings.SofiaEnabledProtocol.Value = SofiaEnabledProtocol;
            tmpSettings.SofiaCupsNumber.Value = SofiaCupsNumber;
            // Writes the selected URL, since SofiaServerUrl returns the same field.
            tmpSettings.SofiaServerUrl.Value = SofiaServerUrl;
            // The certificate is taken from the combo selection, the same way as the other
            // combo-backed settings.
            tmpSettings.SofiaSslCertificate.Value = SofiaSslCertificateComboDs.SelectedItem.Value;
            tmpSettings.SofiaSx2WebMacAddress.Value = SofiaSx2WebMacAddress;
            tmpSettings.SofiaSx2WebSerialNumber.Value = SofiaSx2WebSerialNumber;
            tmpSettings.SofiaSendTimeout.Value = SofiaSendTimeout;
            tmpSettings.SofiaBulkTimeout.Value = SofiaBulkTimeout;
            tmpSettings.SofiaBulkInterval.Value = SofiaBulkInterval;
            tmpSettings.SofiaLibraryLockInterval.Value = SofiaLibraryLockInterval;
            tmpSettings.SofiaCestTimeFormat.Value = SofiaCestTimeFormat;
            tmpSettings.SentiloEnabledProtocol.Value = SentiloEnabledProtocol;

            // Colours are merged, not replaced. Existing keys are overwritten and new keys are
            // added, while settings entries whose keys are missing from ColorCategory stay as they
            // were.
            foreach (KeyValuePair<int, CarParkColor> colorInfo in ColorCategory)
            {
                TemplateSettingsModel.CarParkColorInfo cpc = new TemplateSettingsModel.CarParkColorInfo
                {
                    Red = colorInfo.Value.Red,
                    Green = colorInfo.Value.Green,
                    Blue = colorInfo.Value.Blue,
                    CategoryNameLabel = colorInfo.Value.CategoryNameLabel
                };
                // Example: the settings hold keys 1 and 2 and ColorCategory holds 2 and 3.
                // Afterwards 1 is unchanged, 2 is overwritten and 3 is added.
                if (tmpSettings.CarParkColors.CarParkColorInfos.ContainsKey(colorInfo.Key))
                {
                    tmpSettings.CarParkColors.CarParkColorInfos[colorInfo.Key] = cpc;
                }
                else
                {
                    tmpSettings.CarParkColors.CarParkColorInfos.Add(colorInfo.Key, cpc);
                }
            }

            // The controller flags are written separately from the HTTP settings below. Neither
            // depends on the other.
            tmpSettings.IsSbp2Web24Controller.Value = IsSbp2Web24Controller;
            tmpSettings.IsSbp2Cpy24Controller.Value = IsSbp2Cpy24Controller;

            tmpSettings.HttpEnabled.Value = IsHttpEnabled;
            tmpSettings.HttpsEnabled.Value = IsHttpsEnabled;
            tmpSettings.HttpPort.Value = HttpPort;
            tmpSettings.HttpsPort.Value = HttpsPort;
            tmpSettings.HttpsForwardEnabled.Value = IsHttpsForwardEnabled;

            // Persists the settings object once all values are in place. If any assignment above
            // throws, this line is never reached and nothing is saved.
            ConfigurationModel.Instance.SaveTemplateSettings();
        }

        #region ComboDs

        /// <summary>
        /// Only the constructor assigns these private setters, once each. Each starts null, so each
        /// raises its notification once during construction.
        /// </summary>
        public ModemActivationTypesComboDataSource ModemActivationDs
        {
            get => _modemActivationDs;
            private set
            {
                if (Equals(_modemActivationDs, value)) return;
                _modemActivationDs = value;
                OnPropertyChanged("ModemActivationDs");
            }
        }

        /// <summary>
        /// The constructor subscribes ModemTypeDs_PropertyChanged to the instance assigned here.
        /// Assigning another instance would leave the handler attached to the old one.
        /// </summary>
        public ModemTypeComboDataSource ModemTypeDs
        {
            get => _modemTypeDs;
            private set
            {
                if (Equals(_modemTypeDs, value)) return;
                _modemTypeDs = value;
                OnPropertyChanged("ModemTypeDs");
            }
        }

        public ModemPeriodicResetDataSource ModemPeriodicResetDs
        {
            get => _modemPeriodicResetDs;
            private set
            {
                if (Equals(_modemPeriodicResetDs, value)) return;
                _modemPeriodicResetDs = value;
                OnPropertyChanged("ModemPeriodicResetDs");
            }
        }

        public ModbusBaudRateComboDataSource ModbusBaudRateComboDs
        {
            get => _modbusBaudRateComboDs;
            private set
            {
                if (Equals(_modbusBaudRateComboDs, value)) return;
                _modbusBaudRateComboDs = value;
                OnPropertyChanged("ModbusBaudRateComboDs");
            }
        }

        public ModbusParityComboDataSource ModbusParityComboDs
        {
            get => _modbusParityComboDs;
            private set
            {
                if (Equals(_modbusParityComboDs, value)) return;
                _modbusParityComboDs = value;
                OnPropertyChanged("ModbusParityComboDs");
            }
        }

        public ModbusStopBitComboDataSource ModbusStopBitComboDs
        {
            get => _modbusStopBitComboDs;
            private set
            {
                if (Equals(_modbusStopBitComboDs, value)) return;
                _modbusStopBitComboDs = value;
                OnPropertyChanged("ModbusStopBitComboDs");
            }
        }

        /// <summary>
        /// Assigned once in the constructor like the other sources. LoadFromTemplateSettings
        /// matches its items by text instead of by Value.
        /// </summary>
        public DatabaseLoggingIntervalComboDataSource DatabaseLoggingIntervalComboDs
        {
            get => _databaseLoggingIntervalComboDs;
            private set
            {
                if (Equals(_databaseLoggingIntervalComboDs, value)) return;
                _databaseLoggingIntervalComboDs = value;
                OnPropertyChanged("DatabaseLoggingIntervalComboDs");
            }
        }

        public DmdTimeComboDataSource DmdTimeComboDs
        {
            get => _dmdTimeComboDs;
            private set
            {
                if (Equals(_dmdTimeComboDs, value)) return;
                _dmdTimeComboDs = value;
                OnPropertyChanged("DmdTimeComboDs");
            }
        }

        public AnalogueOutputUpdateComboDataSource AnalogueOutputUpdateComboDs
        {
            get => _analogueOutputUpdateComboDs;
            private set
            {
                if (Equals(_analogueOutputUpdateComboDs, value)) return;
                _analogueOutputUpdateComboDs = value;
                OnPropertyChanged("AnalogueOutputUpdateComboDs");
            }
        }

        public SystemLanguageComboDataSource SystemLanguageComboDs
        {
            get => _systemLanguageComboDs;
            private set
            {
                if (Equals(_systemLanguageComboDs, value)) return;
                _systemLanguageComboDs = value;
                OnPropertyChanged("SystemLanguageComboDs");
            }
        }

        public SofiaSslCertificateComboDataSource SofiaSslCertificateComboDs
        {
            get => _sofiaSslCertificateComboDs;
            private set
            {
                if (Equals(_sofiaSslCertificateComboDs, value)) return;
                _sofiaSslCertificateComboDs = value;
                OnPropertyChanged("SofiaSslCertificateComboDs");
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Reacts only to SelectedItem changes with a non-null selection. It recomputes the two
        /// modem flags from the selected type and, when that type does not activate the modem,
        /// forces the activation and periodic reset combos to fixed items.
        /// </summary>
        private void ModemTypeDs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The null check comes first, so clearing the selection leaves both flags and the
            // other combos as they were.
            if (ModemTypeDs.SelectedItem != null && e.PropertyName.Equals("SelectedItem"))
            {
                // Both flags come from CommonReference.ModemType, the same helpers the constructor
                // uses, so the two paths agree.
                IsModemEnabled = CommonReference.ModemType.ActivatesModem(ModemTypeDs.SelectedItem.Value);
                IsModemDataSettingsEnabled = CommonReference.ModemType.RequiresDataConnectionSetup(ModemTypeDs.SelectedItem.Value);

                // The forced items are written later by StoreToTemplateSettings, because it reads
                // these combo selections.
                if (!IsModemEnabled)
                {
                    //Default values in hidden combos
                    ModemActivationDs.SelectedItem = (from d in ModemActivationDs.ComboDataSource
                                                      where d.Value == "Eth0Check"
                                                      select d).SingleOrDefault();
                    // SingleOrDefault makes the selection null if no item has the value "0", and
                    // it throws if two items share it. The activation lookup above follows the
                    // same rule.
                    ModemPeriodicResetDs.SelectedItem = (from d in ModemPeriodicResetDs.ComboDataSource
                                                         where d.Value == "0"
                                                         select d).SingleOrDefault();
                }
            }
        }
        /// <summary>
        /// Item for the day picker. Text is the localized day name, and Key is the day's bit as set
        /// up in the constructor, from 1 for Sunday to 64 for Saturday.
        /// </summary>
        public class Co2CalibrationDayItem
        {
            public string Text { get; set; }

            public int Key { get; set; }
        }
        #endregion
    }
}
