/*
 * Exposes an installation's project settings as bindable properties that raise PropertyChanged for
 * a GUI. Most properties store nothing themselves: they read and write
 * ConfigurationModel.Instance's current sub-project settings or its master settings through two
 * private accessors, so documents share those values while the same sub-project is current.
 * Description, Guid, FileInfo, ScheduleTime, the controller-password state and a few flags live in
 * this instance's fields. Setters usually write and notify only on a change, and
 * NotifyAllPropertyChanged re-raises a fixed list of names. DeepCopy and LoadFrom copy members one
 * by one, and LoadFrom then pushes the module tags into NameHelper.
 */
using System;
using System.ComponentModel;
using System.IO;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Helpers.CarPark;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.CommonReference;
using System.Collections.Generic;
using FENTATIA.ObjectModel.ConfigurationSettings;

namespace FENTATIA.Model.Installation
{
    /// <summary>
    /// Class <see cref="InstallationDocument" />
    /// A document for IO base, supports notification mecanisms for GUI binding.
    /// </summary>
    [Serializable]
    public class InstallationDocument
        : INotifyPropertyChanged, IResettable, IDisposable
    {
        #region Fields

        /// <summary>
        /// Represents the <see cref="Description"/> property value
        /// </summary>        
        string _desc;

        /// <summary>
        /// Represents the <see cref="DisableLiveAnimations"/> property value
        /// </summary>        
        bool _disableLiveAnimations;

        /// <summary>
        /// Represents the <see cref="EnableSimpleLive"/> property value
        /// </summary>        
        bool _enableSimpleLive;

        /// <summary>
        /// Represents the <see cref="FileInfo"/> property value
        /// </summary>       
        FileInfo _fileInfo = null;

        /// <summary>
        /// Represents the <see cref="CompileToolVersion"/> property value
        /// </summary>        
        UWP3Version _compileToolVersion = new UWP3Version();

        /// <summary>
        /// Represents the <see cref="InternetDataTimeUpdateEnable"/> property value
        /// </summary>        
        bool _internetDataTimeUpdateEnable;

        /// <summary>
        /// Represents the <see cref="SelectedFuse"/> property value
        /// </summary>        
        TimeZoneInfo _selectedFuse;
        /// <summary>
        /// Public list with no property wrapper, so adding, removing or replacing items raises no
        /// PropertyChanged. DeepCopy and LoadFrom replace it with a serialization clone rather than
        /// sharing the reference, which requires every element to be serializable. The constructor
        /// starts it empty, so a freshly built document has a list to clone.
        /// </summary>
        public List<object> Co2CalibrationDaysPeriodList;

        /// <summary>
        /// Represents the <see cref="Guid"/> property value
        /// </summary>
        Guid _guid = new Guid();

        /// <summary>
        /// Counts reported for a reloaded file. These three are kept per instance rather than in
        /// the shared settings, and neither DeepCopy nor LoadFrom assigns them, so a new or
        /// loaded-into document keeps its own counts, starting at zero.
        /// </summary>
        int _functionsInInstallationOnReloadFile;
        int _locationsInInstallationOnReloadFile;
        int _modulesInInstallationOnReloadFile;

        //Current Controller Password Fields
        bool _currentControllerIsUnlocked;
        /// <summary>
        /// Starts null. Together with the two fields around it, this state stays in the instance
        /// and is not part of the sub-project settings, and neither DeepCopy nor LoadFrom assigns
        /// it.
        /// </summary>
        string _currentControllerPassword = null;
        /// <summary>
        /// While this is false, CurrentControllerIsUnlocked reads true whatever
        /// _currentControllerIsUnlocked holds.
        /// </summary>
        bool _hasCurrentControllerPassword = false;
        /// <summary>
        /// Per-instance value behind ScheduleTime. Unlike the Modbus and modem settings next to it
        /// in the property list, it is not stored in the sub-project settings.
        /// </summary>
        int _scheduleTime;
        #endregion

        #region Default Constructor

        /// <summary>
        /// Default constructor (creates the main document's required structures). 
        /// </summary>
        public InstallationDocument()
        {
            ColorCategory = new Dictionary<int, CarParkColor>();
            // The helper's result replaces the dictionary created on the line above. DeepCopy and
            // LoadFrom later clear this dictionary and refill it from another document's entries.
            ColorCategory = CarParkCategoryHelper.GetInstance().InitializeCarParkColors();
            // These assignments go through the property setters, so they write into the shared
            // sub-project settings rather than into this instance. They are applied only while the
            // current sub-project has no modem type yet, so a configured modem is left as it is.
            // The event has no subscribers yet, so no notification leaves the constructor.
            if (string.IsNullOrEmpty(ModemType))
            {
                ModemActivationType = "AlwaysActive";
                // Once ModemType holds NO_MODEM in the shared settings, the condition above is
                // false for the next document built while the same sub-project is current. A later
                // constructor, including the one DeepCopy runs, therefore leaves these five values
                // as they are.
                ModemType = "NO_MODEM";
                ModemPingReset = false;
                ModemPingResetHost = "";
                Modem4G = false;
            }
            // The list starts empty so that DeepCopy and LoadFrom have a non-null list to clone
            // from a fresh document.
            Co2CalibrationDaysPeriodList = new List<Object>();
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raises PropertyChanged once per listed name, in this order, whether or not any value
        /// changed, so bound views re-read everything. This matters after ConfigurationModel's
        /// current sub-project changes: the settings-backed getters then return the new values on
        /// their next read but raise nothing themselves. A property absent from this list, such as
        /// EnableSimpleLive, SecurePortSoapDct, ModemPingResetHost, Co2CalibrationDaysPeriod or the
        /// disaster-recovery settings, is not refreshed by this call.
        /// </summary>
        public void NotifyAllPropertyChanged()
        {
            OnPropertyChanged(nameof(SBWebIdentifier));
            OnPropertyChanged(nameof(BinaryInputInstanceStart));
            OnPropertyChanged(nameof(BinaryInputInstanceStart));
            OnPropertyChanged(nameof(BinaryOutputInstanceStart));
            OnPropertyChanged(nameof(AnalogInputInstanceStart));
            OnPropertyChanged(nameof(AnalogOutputInstanceStart));
            // Literal names rather than nameof. These two match the strings that the
            // MultistateOutputInstanceStart and MultistateInputInstanceStart setters raise, so a
            // listener sees the same name from both paths.
            OnPropertyChanged("MultistateOutputStart");
            OnPropertyChanged("MultistateInputStart");
            OnPropertyChanged(nameof(BitStringInputStart));
            OnPropertyChanged(nameof(AnalogueValueStart));
            OnPropertyChanged(nameof(UseAnalogueValueInsteadAnalogueInput));
            OnPropertyChanged(nameof(EnableBBMD));
            OnPropertyChanged(nameof(IpAddBBMD));
            OnPropertyChanged(nameof(IpAddBBMD2));
            OnPropertyChanged(nameof(IpAddBBMD3));
            OnPropertyChanged(nameof(SubnetMaskAddBBMD));
            OnPropertyChanged(nameof(SubnetMaskAddBBMD2));
            OnPropertyChanged(nameof(SubnetMaskAddBBMD3));
            OnPropertyChanged(nameof(DeviceComunicationControlPassword));
            OnPropertyChanged(nameof(BacnetDeviceName));
            OnPropertyChanged(nameof(Description));
            OnPropertyChanged(nameof(FileInfo));
            OnPropertyChanged("GUId");
            OnPropertyChanged(nameof(MailSubject));
            OnPropertyChanged(nameof(SmtpEnableSSL));
            OnPropertyChanged(nameof(SenderName));
            OnPropertyChanged(nameof(ServerSMTP));
            OnPropertyChanged(nameof(UsernameServerSMTP));
            OnPropertyChanged(nameof(IpAddress));
            OnPropertyChanged(nameof(PasswordServerSMTP));
            OnPropertyChanged(nameof(ToolVersion));
            OnPropertyChanged(nameof(CompileToolVersion));
            // The same literal the CompileToolVersion setter raises right after its own
            // notification.
            OnPropertyChanged("IsNecessaryCompiling");
            // TimeStamp is static and returns DateTime.Now on every read, so this notification
            // makes bound views fetch the clock at the moment of the refresh.
            OnPropertyChanged(nameof(TimeStamp));
            OnPropertyChanged(nameof(ModulesInInstallationOnReloadFile));
            OnPropertyChanged(nameof(FunctionsInInstallationOnReloadFile));
            OnPropertyChanged(nameof(LocationsInInstallationOnReloadFile));
            OnPropertyChanged(nameof(DatabaseLoggingInterval));
            OnPropertyChanged(nameof(DmdTime));
            OnPropertyChanged(nameof(ShutdownRestoreInterval));
            OnPropertyChanged(nameof(TemperatureScale));
            OnPropertyChanged(nameof(CustomerName));
            OnPropertyChanged(nameof(CustomerAddress));
            OnPropertyChanged(nameof(CustomerPostal));
            OnPropertyChanged(nameof(CustomerCountry));
            OnPropertyChanged(nameof(CustomerCity));
            OnPropertyChanged(nameof(CustomerPhone));
            OnPropertyChanged(nameof(CustomerEmail));
            OnPropertyChanged(nameof(CustomerWebPage));
            OnPropertyChanged(nameof(CustomerContactPerson));
            OnPropertyChanged(nameof(CustomerOrderInformation));
            OnPropertyChanged(nameof(CurrentProjectName));
            OnPropertyChanged(nameof(AnalogueOutputUpdate));
            OnPropertyChanged(nameof(SelectedLanguage));
            OnPropertyChanged(nameof(DisableLiveAnimations));
            OnPropertyChanged(nameof(EnableCompileVersioning));
            OnPropertyChanged(nameof(EnableCompatibilityMode));
            OnPropertyChanged(nameof(DelayTimeForSH2RE16A4));
            OnPropertyChanged(nameof(Co2CalibrationEnable));
            OnPropertyChanged(nameof(Co2CalibrationPpmMinLevel));
            OnPropertyChanged(nameof(Co2CalibrationMinSamples));
            OnPropertyChanged(nameof(InternetDataTimeUpdateEnable));
            OnPropertyChanged(nameof(SelectedFuse));

            // Module tag names. This call only refreshes bindings; the values reach NameHelper
            // separately, through GetAllTagsForModules.
            OnPropertyChanged(nameof(TagPIR));
            OnPropertyChanged(nameof(TagSWITCH));
            OnPropertyChanged(nameof(TagANALOGUEINPUT));
            OnPropertyChanged(nameof(TagTEMPDISPLAY));
            OnPropertyChanged(nameof(TagTEMPSENSOR));
            OnPropertyChanged(nameof(TagHUMSENSOR));
            OnPropertyChanged(nameof(TagLUXSENSOR));
            OnPropertyChanged(nameof(TagKEYPAD));
            OnPropertyChanged(nameof(TagSMOKESENSOR));
            OnPropertyChanged(nameof(TagWATERSENSOR));
            OnPropertyChanged(nameof(TagANALOGUEOUTPUT));
            OnPropertyChanged(nameof(TagINPUTMODULE));
            OnPropertyChanged(nameof(TagRELAYMODULE));
            OnPropertyChanged(nameof(TagIOMODULE));
            OnPropertyChanged(nameof(TagROLLERBLINDMODULE));
            OnPropertyChanged(nameof(TagDIMMER));
            OnPropertyChanged(nameof(TagMASTERGENERATOR));
            OnPropertyChanged(nameof(TagTRIACMODULE));
            OnPropertyChanged(nameof(TagWIRELESSBASE));
            OnPropertyChanged(nameof(TagWINDSENSOR));
            OnPropertyChanged(nameof(TagCARPARK));
            OnPropertyChanged(nameof(HasCurrentControllerPassword));
            OnPropertyChanged(nameof(CurrentControllerPassword));
            OnPropertyChanged(nameof(CurrentControllerIsUnlocked));
            OnPropertyChanged(nameof(IsMasterInputFilterEnabled));

            // Modbus and modem settings. PortTCP is raised under its public name even though its
            // value lives in the settings' ModbusPortTCP entry.
            OnPropertyChanged(nameof(ModbusId));
            OnPropertyChanged(nameof(IsModbusTcpIpEnabled));
            OnPropertyChanged(nameof(IsModbusRTUEnabled));
            OnPropertyChanged(nameof(IsDataModbusRTUInvertedEnabled));
            OnPropertyChanged(nameof(ModbusBaudRate));
            OnPropertyChanged(nameof(ModbusParity));
            OnPropertyChanged(nameof(ModbusStopBit));
            OnPropertyChanged(nameof(IsDataModbusInvertedEnabled));
            OnPropertyChanged(nameof(PortTCP));
            OnPropertyChanged(nameof(PPPModemAPN));
            OnPropertyChanged(nameof(ModemActivationType));
            OnPropertyChanged(nameof(ModemType));
            OnPropertyChanged(nameof(ModemPeriodicReset));
            OnPropertyChanged(nameof(Modem4G));
            OnPropertyChanged(nameof(ModemPingReset));
            OnPropertyChanged(nameof(PPPModemConnectionNumber));
            OnPropertyChanged(nameof(PPPModemUsername));
            OnPropertyChanged(nameof(PPPModemPassword));
            OnPropertyChanged(nameof(IsModuleDefaultEnabledInModbus));
            OnPropertyChanged(nameof(IsFunctionDefaultEnabledInModbus));
            OnPropertyChanged(nameof(ScheduleTime));

            // These names are passed as literal strings. A binding updates only when its path
            // matches the string exactly, including case.
            OnPropertyChanged("FTPIsFtpServiceEnabled");
            OnPropertyChanged("FTPCSVFile");
            OnPropertyChanged("FTPXMLFile");
            OnPropertyChanged("FTPServerAddress");
            OnPropertyChanged("FTPRemoteDirectory");
            OnPropertyChanged("FTPServerUser");
            OnPropertyChanged("FTPServerPassword");
            OnPropertyChanged("FTPClientUser");
            OnPropertyChanged("FTPClientPassword");
            OnPropertyChanged("FTPUploadTimeIntervalhh");
            OnPropertyChanged("FTPUploadTimeIntervalmm");
            OnPropertyChanged("FTPFirstDeliveryTimehh");
            OnPropertyChanged("FTPFirstDeliveryTimemm");
            OnPropertyChanged("FTPSendFullReport");
            OnPropertyChanged("FTPEventFile");
            OnPropertyChanged("FTPDataFile");
            OnPropertyChanged("FTPDeviceNameFirst");
            OnPropertyChanged("FTPTimeStampFirst");
            OnPropertyChanged("FTPFirstDeliveryDate");

            OnPropertyChanged(nameof(SofiaEnabledProtocol));
            OnPropertyChanged(nameof(SofiaCupsNumber));
            OnPropertyChanged(nameof(SofiaSx2WebSerialNumber));
            OnPropertyChanged(nameof(SofiaSx2WebMacAddress));
            OnPropertyChanged(nameof(SofiaServerUrl));
            OnPropertyChanged(nameof(SofiaSslCertificate));
            OnPropertyChanged(nameof(SofiaCestTimeFormat));
            OnPropertyChanged(nameof(SofiaSendTimeout));
            OnPropertyChanged(nameof(SofiaBulkTimeout));
            OnPropertyChanged(nameof(SofiaBulkInterval));
            OnPropertyChanged(nameof(SofiaLibraryLockInterval));
            OnPropertyChanged(nameof(SentiloEnabledProtocol));

            OnPropertyChanged(nameof(PortSoapDct));

            OnPropertyChanged(nameof(IsHttpEnabled));
            OnPropertyChanged(nameof(IsHttpsEnabled));
            OnPropertyChanged(nameof(HttpPort));
            OnPropertyChanged(nameof(HttpsPort));
            OnPropertyChanged(nameof(IsHttpsForwardEnabled));
        }

        #region ConfigurationModel

        /// <summary>
        /// Resolved on every access rather than cached. When ConfigurationModel's current
        /// sub-project changes, every property routed through this accessor reads and writes the
        /// new sub-project at once, with no PropertyChanged until a setter runs or
        /// NotifyAllPropertyChanged is called. Two documents therefore read and write the same
        /// values while the same sub-project is current.
        /// </summary>
        private SubProjectSettingsModel _curSubProjSettings
        {
            get
            {
                return ConfigurationModel.Instance.CurrentSubProjectSettings;
            }
        }

        /// <summary>
        /// Also resolved on every access. The master settings back ToolVersion, IpAddress and
        /// SelectedLanguage, which are read from MasterProjectSettings rather than from the current
        /// sub-project.
        /// </summary>
        private MasterProjectSettingsModel _curMasterSettings
        {
            get
            {
                return ConfigurationModel.Instance.MasterProjectSettings;
            }
        }

        #endregion

        #region Project general(TAB)

        /// <summary>
        /// The BACnet starting index for all object in SBWeb converter
        /// </summary>
        public int SBWebIdentifier
        {
            get
            {
                return _curSubProjSettings.SBWebIdentifier.Value;
            }
            set
            {
                // Most setters in this class follow this shape: compare with the stored value,
                // then write and notify only on a difference. Assigning 100 when 100 is already
                // stored returns without an event. The write lands in the shared sub-project
                // settings, not in this instance.
                if (_curSubProjSettings.SBWebIdentifier.Value != value)
                {
                    _curSubProjSettings.SBWebIdentifier.Value = value;
                    OnPropertyChanged(nameof(SBWebIdentifier));
                }
            }
        }

        /// <summary>
        /// The BACnet starting index for all binary input instances.
        /// </summary>
        public int BinaryInputInstanceStart
        {
            get
            {
                return _curSubProjSettings.BinaryInputInstanceStart.Value;
            }
            set
            {
                // Changing this value through one document changes it for any other document
                // reading the same sub-project, but only the document whose setter ran raises
                // PropertyChanged.
                if (_curSubProjSettings.BinaryInputInstanceStart.Value != value)
                {
                    _curSubProjSettings.BinaryInputInstanceStart.Value = value;
                    OnPropertyChanged(nameof(BinaryInputInstanceStart));
                }
            }
        }

        /// <summary>
        /// The BACnet starting index for all binary output instances.
        /// </summary>
        public int BinaryOutputInstanceStart
        {
            get
            {
                return _curSubProjSettings.BinaryOutputInstanceStart.Value;
            }
            set
            {
                if (_curSubProjSettings.BinaryOutputInstanceStart.Value != value)
                {
                    _curSubProjSettings.BinaryOutputInstanceStart.Value = value;
                    OnPropertyChanged(nameof(BinaryOutputInstanceStart));
                }
            }
        }

        /// <summary>
        /// The BACnet starting index for all analog input instances.
        /// </summary>
        public int AnalogInputInstanceStart
        {
            get
            {
                return _curSubProjSettings.AnalogInputInstanceStart.Value;
            }
            set
            {
                if (_curSubProjSettings.AnalogInputInstanceStart.Value != value)
                {
                    _curSubProjSettings.AnalogInputInstanceStart.Value = value;
                    OnPropertyChanged(nameof(AnalogInputInstanceStart));
                }
            }
        }

        /// <summary>
        /// The BACnet starting index for all analog output instances.
        /// </summary>
        public int AnalogOutputInstanceStart
        {
            get
            {
                return _curSubProjSettings.AnalogOutputInstanceStart.Value;
            }
            set
            {
                if (_curSubProjSettings.AnalogOutputInstanceStart.Value != value)
                {
                    _curSubProjSettings.AnalogOutputInstanceStart.Value = value;
                    OnPropertyChanged(nameof(AnalogOutputInstanceStart));
                }
            }
        }

        /// <summary>
        /// The BACnet starting index for all multistate output instances.
        /// </summary>
        public int MultistateOutputInstanceStart
        {
            get
            {
                return _curSubProjSettings.MultistateOutputInstanceStart.Value;
            }
            set
            {
                // The event carries the name MultistateOutputStart, the same string
                // NotifyAllPropertyChanged raises. A listener must match that string, not the
                // property's declared name.
                if (_curSubProjSettings.MultistateOutputInstanceStart.Value != value)
                {
                    _curSubProjSettings.MultistateOutputInstanceStart.Value = value;
                    OnPropertyChanged("MultistateOutputStart");
                }
            }
        }

        /// <summary>
        /// The BACnet starting index for all multistate input instances.
        /// </summary>
        public int MultistateInputInstanceStart
        {
            get
            {
                return _curSubProjSettings.MultistateInputInstanceStart.Value;
            }
            set
            {
                // Like the output variant, this raises MultistateInputStart rather than the
                // declared property name.
                if (_curSubProjSettings.MultistateInputInstanceStart.Value != value)
                {
                    _curSubProjSettings.MultistateInputInstanceStart.Value = value;
                    OnPropertyChanged("MultistateInputStart");
                }
            }
        }

        /// <summary>
        /// The BACnet starting index for all bit string input instances.
        /// </summary>
        public int BitStringInputStart
        {
            get
            {
                return _curSubProjSettings.BitStringInputStart.Value;
            }
            set
            {
                if (_curSubProjSettings.BitStringInputStart.Value != value)
                {
                    _curSubProjSettings.BitStringInputStart.Value = value;
                    OnPropertyChanged(nameof(BitStringInputStart));
                }
            }
        }

        /// <summary>
        /// The index of analog value objects
        /// </summary>
        public int AnalogueValueStart
        {
            get
            {
                return _curSubProjSettings.AnalogueValueStart.Value;
            }
            set
            {
                if (_curSubProjSettings.AnalogueValueStart.Value != value)
                {
                    _curSubProjSettings.AnalogueValueStart.Value = value;
                    OnPropertyChanged(nameof(AnalogueValueStart));
                }
            }
        }

        /// <summary>
        /// Used to make analogue output of type analogue value
        /// </summary>
        public bool UseAnalogueValueInsteadAnalogueInput
        {
            get
            {
                return _curSubProjSettings.UseAnalogueValueInsteadAnalogueInput.Value;
            }
            set
            {
                if (_curSubProjSettings.UseAnalogueValueInsteadAnalogueInput.Value != value)
                {
                    _curSubProjSettings.UseAnalogueValueInsteadAnalogueInput.Value = value;
                    OnPropertyChanged(nameof(UseAnalogueValueInsteadAnalogueInput));
                }
            }
        }

        /// <summary>
        /// Switch for the BBMD settings that follow. It is stored independently of the three
        /// address and mask values, and changing it neither clears nor checks them.
        /// </summary>
        public bool EnableBBMD
        {
            get
            {
                return _curSubProjSettings.EnableBBMD.Value;
            }
            set
            {
                if (_curSubProjSettings.EnableBBMD.Value != value)
                {
                    _curSubProjSettings.EnableBBMD.Value = value;
                    OnPropertyChanged(nameof(EnableBBMD));
                }
            }
        }

        /// <summary>
        /// Ip address for BACnet BBMD communications.
        /// </summary>
        public string IpAddBBMD
        {
            get
            {
                return _curSubProjSettings.IpAddBBMD.Value;
            }
            set
            {
                // String comparison is by value and case-sensitive, so null and the empty string
                // count as different values, and switching between them raises a notification. The
                // address text is stored as given, with no format check here.
                if (_curSubProjSettings.IpAddBBMD.Value != value)
                {
                    _curSubProjSettings.IpAddBBMD.Value = value;
                    OnPropertyChanged(nameof(IpAddBBMD));
                }
            }
        }

        /// <summary>
        /// Ip address for BACnet BBMD communications.
        /// </summary>
        public string IpAddBBMD2
        {
            get
            {
                return _curSubProjSettings.IpAddBBMD2.Value;
            }
            set
            {
                if (_curSubProjSettings.IpAddBBMD2.Value != value)
                {
                    _curSubProjSettings.IpAddBBMD2.Value = value;
                    OnPropertyChanged(nameof(IpAddBBMD2));
                }
            }
        }

        /// <summary>
        /// Ip address for BACnet BBMD communications.
        /// </summary>
        public string IpAddBBMD3
        {
            get
            {
                return _curSubProjSettings.IpAddBBMD3.Value;
            }
            set
            {
                if (_curSubProjSettings.IpAddBBMD3.Value != value)
                {
                    _curSubProjSettings.IpAddBBMD3.Value = value;
                    OnPropertyChanged(nameof(IpAddBBMD3));
                }
            }
        }

        /// <summary>
        /// Ip subnet mask for BACnet BBMD communications.
        /// </summary>
        public string SubnetMaskAddBBMD
        {
            get
            {
                return _curSubProjSettings.SubnetMaskAddBBMD.Value;
            }
            set
            {
                if (_curSubProjSettings.SubnetMaskAddBBMD.Value != value)
                {
                    _curSubProjSettings.SubnetMaskAddBBMD.Value = value;
                    OnPropertyChanged(nameof(SubnetMaskAddBBMD));
                }
            }
        }

        /// <summary>
        /// Ip subnet mask for BACnet BBMD communications.
        /// </summary>
        public string SubnetMaskAddBBMD2
        {
            get
            {
                return _curSubProjSettings.SubnetMaskAddBBMD2.Value;
            }
            set
            {
                if (_curSubProjSettings.SubnetMaskAddBBMD2.Value != value)
                {
                    _curSubProjSettings.SubnetMaskAddBBMD2.Value = value;
                    OnPropertyChanged(nameof(SubnetMaskAddBBMD2));
                }
            }
        }

        /// <summary>
        /// Ip subnet mask for BACnet BBMD communications.
        /// </summary>
        public string SubnetMaskAddBBMD3
        {
            get
            {
                return _curSubProjSettings.SubnetMaskAddBBMD3.Value;
            }
            set
            {
                if (_curSubProjSettings.SubnetMaskAddBBMD3.Value != value)
                {
                    _curSubProjSettings.SubnetMaskAddBBMD3.Value = value;
                    OnPropertyChanged(nameof(SubnetMaskAddBBMD3));
                }
            }
        }

        /// <summary>
        /// Stored as a plain string in the sub-project settings and copied verbatim by DeepCopy and
        /// LoadFrom. This class applies no length or character rule to it.
        /// </summary>
        public string DeviceComunicationControlPassword
        {
            get
            {
                return _curSubProjSettings.DeviceComunicationControlPassword.Value;
            }
            set
            {
                if (_curSubProjSettings.DeviceComunicationControlPassword.Value != value)
                {
                    _curSubProjSettings.DeviceComunicationControlPassword.Value = value;
                    OnPropertyChanged(nameof(DeviceComunicationControlPassword));
                }
            }
        }

        /// <summary>
        /// BACnet device name text, kept in the sub-project settings and copied by both DeepCopy
        /// and LoadFrom.
        /// </summary>
        public string BacnetDeviceName
        {
            get
            {
                return _curSubProjSettings.BacnetDeviceName.Value;
            }
            set
            {
                if (_curSubProjSettings.BacnetDeviceName.Value != value)
                {
                    _curSubProjSettings.BacnetDeviceName.Value = value;
                    OnPropertyChanged(nameof(BacnetDeviceName));
                }
            }
        }

        /// <summary>
        /// Represents the <see cref="Description"/> property value
        /// </summary>        
        public string Description
        {
            get
            {
                return _desc;
            }
            set
            {
                // Unlike the settings-backed properties above, Description lives in this
                // instance's field, so two documents over the same sub-project can hold different
                // descriptions.
                if (_desc != value)
                {
                    _desc = value;
                    OnPropertyChanged(nameof(Description));
                }
            }
        }

        /// <summary>
        /// Represents the <see cref="Guid"/> property value.
        /// </summary>
        public Guid Guid
        {
            get
            {
                return _guid;
            }
            set
            {
                // Guid is a value type, so this compares the identifier values, not references.
                // DeepCopy and LoadFrom copy the value, so a copy and its source carry the same
                // identifier.
                if (_guid != value)
                {
                    _guid = value;
                    OnPropertyChanged(nameof(Guid));
                }
            }
        }

        /// <summary>
        /// Represents the <see cref="FileInfo"/> property value
        /// </summary>
        public FileInfo FileInfo
        {
            get
            {
                return _fileInfo;
            }
            set
            {
                // FileInfo does not override equality, so this compares references. Assigning a
                // new FileInfo for the same path still counts as a change and raises a
                // notification, which is what happens when LoadFrom builds one from the source's
                // FullName.
                if (_fileInfo != value)
                {
                    _fileInfo = value;
                    OnPropertyChanged(nameof(FileInfo));
                }
            }
        }
        #endregion

        #region  NotificationSettings

        #region SMTP Settings(TAB)
        /// <summary>
        /// Represents the <see cref="MailSubject"/> property value
        /// </summary>        
        public string MailSubject
        {
            // SMTP settings, stored in the sub-project settings. LoadFrom assigns this group and
            // DeepCopy does not, but because both documents read the same sub-project store, a
            // copy still shows these values while that sub-project is current.
            get
            {
                return _curSubProjSettings.MailSubject.Value;
            }
            set
            {
                if (_curSubProjSettings.MailSubject.Value != value)
                {
                    _curSubProjSettings.MailSubject.Value = value;
                    OnPropertyChanged(nameof(MailSubject));
                }
            }
        }

        /// <summary>
        /// Define if the ssl is used
        /// </summary>    
        public bool SmtpEnableSSL
        {
            get
            {
                return _curSubProjSettings.SmtpEnableSSL.Value;
            }
            set
            {
                if (_curSubProjSettings.SmtpEnableSSL.Value != value)
                {
                    _curSubProjSettings.SmtpEnableSSL.Value = value;
                    OnPropertyChanged(nameof(SmtpEnableSSL));
                }
            }
        }

        /// <summary>
        /// Represents the <see cref="SenderName"/> property value
        /// </summary>        
        public string SenderName
        {
            get
            {
                return _curSubProjSettings.SenderName.Value;
            }
            set
            {
                if (_curSubProjSettings.SenderName.Value != value)
                {
                    _curSubProjSettings.SenderName.Value = value;
                    OnPropertyChanged(nameof(SenderName));
                }
            }
        }

        /// <summary>
        /// Represents the <see cref="ServerSMTP"/> property value
        /// </summary>
        public string ServerSMTP
        {
            get
            {
                return _curSubProjSettings.ServerSMTP.Value;
            }
            set
            {
                if (_curSubProjSettings.ServerSMTP.Value != value)
                {
                    _curSubProjSettings.ServerSMTP.Value = value;
                    OnPropertyChanged(nameof(ServerSMTP));
                }
            }
        }

        /// <summary>
        /// Represents the <see cref="UsernameServerSMTP"/> property value
        /// </summary>        
        public string UsernameServerSMTP
        {
            get
            {
                return _curSubProjSettings.UsernameServerSMTP.Value;
            }
            set
            {
                if (_curSubProjSettings.UsernameServerSMTP.Value != value)
                {
                    _curSubProjSettings.UsernameServerSMTP.Value = value;
                    OnPropertyChanged(nameof(UsernameServerSMTP));
                }
            }
        }

        /// <summary>
        /// Represents the <see cref="PasswordServerSMTP"/> property value
        /// </summary>        
        public string PasswordServerSMTP
        {
            get
            {
                return _curSubProjSettings.PasswordServerSMTP.Value;
            }
            set
            {
                // Kept as a plain string in the settings and copied by LoadFrom along with the
                // other SMTP fields.
                if (_curSubProjSettings.PasswordServerSMTP.Value != value)
                {
                    _curSubProjSettings.PasswordServerSMTP.Value = value;
                    OnPropertyChanged(nameof(PasswordServerSMTP));
                }
            }
        }
        #endregion

        #endregion

        #region General info(TAB)

        /// <summary>
        /// Represents the <see cref="ToolVersion"/> property value
        /// </summary>        
        public UWP3Version ToolVersion
        {
            get
            {
                return _curMasterSettings.Uwp3Version.ToolVersion;
            }
            set
            {
                // Reads and writes the master settings' Uwp3Version entry, so this value does not
                // follow the current sub-project. DeepCopy and LoadFrom pass a GetCopy result
                // here, and it is stored only when this comparison reports a difference.
                if (_curMasterSettings.Uwp3Version.ToolVersion != value)
                {
                    _curMasterSettings.Uwp3Version.ToolVersion = value;
                    OnPropertyChanged(nameof(ToolVersion));
                }
            }
        }
       
        /// <summary>
        /// Represents the <see cref="IpAddress"/> property value
        /// </summary>            
        public string IpAddress
        {
            get
            {
                return _curMasterSettings.WanIpAddress.Value;
            }
            set
            {
                // Exposed as IpAddress but backed by the master settings' WanIpAddress entry. The
                // setter and NotifyAllPropertyChanged both raise the name IpAddress.
                if (_curMasterSettings.WanIpAddress.Value != value)
                {
                    _curMasterSettings.WanIpAddress.Value = value;
                    OnPropertyChanged(nameof(IpAddress));
                }
            }
        }

        /// <summary>
        /// Represents the <see cref="CompileToolVersion"/> property value.
        /// </summary>        
        public UWP3Version CompileToolVersion
        {
            get
            {
                return _compileToolVersion;
            }
            set
            {
                // A change raises two events, CompileToolVersion and then IsNecessaryCompiling, so
                // listeners on the second name also hear about the change. The field starts as a
                // new UWP3Version, so it stays non-null until a caller assigns null. Neither
                // DeepCopy nor LoadFrom assigns it.
                if (_compileToolVersion != value)
                {
                    _compileToolVersion = value;
                    OnPropertyChanged(nameof(CompileToolVersion));
                    OnPropertyChanged("IsNecessaryCompiling");
                }
            }
        }

        /// <summary>
        /// Represents the <see cref="TimeStamp"/> property value.
        /// </summary>
        public static DateTime TimeStamp
        {
            // Static and computed: nothing is stored, and each read returns the local clock's
            // current time, so two reads a moment apart differ.
            get
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Represents the <see cref="ModulesInInstallationOnReloadFile"/> property value.
        /// </summary>
        public int ModulesInInstallationOnReloadFile
        {
            get
            {
                return _modulesInInstallationOnReloadFile;
            }
            set
            {
                if (_modulesInInstallationOnReloadFile != value)
                {
                    _modulesInInstallationOnReloadFile = value;
                    OnPropertyChanged(nameof(ModulesInInstallationOnReloadFile));
                }
            }
        }

        /// <summary>
        /// Represents the <see cref="FunctionsInInstallationOnReloadFile"/> property value.
        /// </summary>
        public int FunctionsInInstallationOnReloadFile
        {
            get
            {
                return _functionsInInstallationOnReloadFile;
            }
            set
            {
                if (_functionsInInstallationOnReloadFile != value)
                {
                    _functionsInInstallationOnReloadFile = value;
                    OnPropertyChanged(nameof(FunctionsInInstallationOnReloadFile));
                }
            }
        }

        /// <summary>
        /// Represents the <see cref="LocationsInInstallationOnReloadFile"/> property value.
        /// </summary>
        public int LocationsInInstallationOnReloadFile
        {
            get
            {
                return _locationsInInstallationOnReloadFile;
            }
            set
            {
                if (_locationsInInstallationOnReloadFile != value)
                {
                    _locationsInInstallationOnReloadFile = value;
                    OnPropertyChanged(nameof(LocationsInInstallationOnReloadFile));
                }
            }
        }

        #endregion

        #region PropertyChanged

        /// <summary>
        /// Represents the <see cref="PropertyChanged"/> event.
        /// </summary>        
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region OnPropertyChanged

        /// <summary>
        /// Event responsible for sending notifications.
        /// </summary>
        /// <param name="propertyName">The name of the property that has been changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removing itself between the
            // null check and the call cannot leave a null delegate to invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                // The sender is always this document, even when the value lives in the shared
                // settings. Listeners on another document over the same sub-project therefore hear
                // nothing from this change.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// The interval is kept as text, not as a number. The setter compares and stores the string
        /// as given, with no parsing.
        /// </summary>
        public string DatabaseLoggingInterval
        {
            get
            {
                return _curSubProjSettings.DatabaseLoggingInterval.Value;
            }
            set
            {
                if (_curSubProjSettings.DatabaseLoggingInterval.Value != value)
                {
                    _curSubProjSettings.DatabaseLoggingInterval.Value = value;
                    OnPropertyChanged(nameof(DatabaseLoggingInterval));
                }
            }
        }

        // Events & calendars

        /// <summary>
        /// Self Learn Time Calculations
        /// </summary>
        public string DmdTime
        {
            // Held as a string in the sub-project settings; this class does no parsing or range
            // check on it.
            get
            {
                return _curSubProjSettings.DmdTime.Value;
            }
            set
            {
                if (_curSubProjSettings.DmdTime.Value != value)
                {
                    _curSubProjSettings.DmdTime.Value = value;
                    OnPropertyChanged(nameof(DmdTime));
                }
            }
        }

        // Update interval
        public int ShutdownRestoreInterval
        {
            get
            {
                return _curSubProjSettings.ShutdownRestoreInterval.Value;
            }
            set
            {
                // LoadFrom assigns this value but DeepCopy does not. In a copy it still reads the
                // shared sub-project value while that sub-project is current.
                if (_curSubProjSettings.ShutdownRestoreInterval.Value != value)
                {
                    _curSubProjSettings.ShutdownRestoreInterval.Value = value;
                    OnPropertyChanged(nameof(ShutdownRestoreInterval));
                }
            }
        }

        // Temperature Settings
        public int TemperatureScale
        {
            // TemperatureMeasureUnit reads 0 as Celsius and any other stored value as Fahrenheit.
            get
            {
                return _curSubProjSettings.TemperatureScale.Value;
            }
            set
            {
                if (_curSubProjSettings.TemperatureScale.Value != value)
                {
                    _curSubProjSettings.TemperatureScale.Value = value;
                    OnPropertyChanged(nameof(TemperatureScale));
                }
            }
        }

        /// <summary>
        /// Derived view of TemperatureScale with no storage of its own. Setting it raises only
        /// TemperatureScale's notification, so a binding on TemperatureMeasureUnit itself receives
        /// no event from either setter.
        /// </summary>
        public FENTATIA.Common.MeasureUnits TemperatureMeasureUnit
        {
            get
            {
                // Any scale other than 0 maps to Fahrenheit. A stored 2, for example, reads as
                // FahrenheitDegrees.
                return TemperatureScale == 0 ? MeasureUnits.CelsiusDegrees : MeasureUnits.FahrenheitDegrees;
            }
            set
            {
                // Fahrenheit writes 1. Every other MeasureUnits value, including units that are
                // not temperatures, writes 0 and reads back as Celsius. Round trip: setting
                // FahrenheitDegrees stores 1, and the getter then returns FahrenheitDegrees.
                if (value == MeasureUnits.FahrenheitDegrees)
                    TemperatureScale = 1;
                else
                    TemperatureScale = 0;
            }
        }

        // Customer    
        public string CustomerName
        {
            // Customer fields are plain strings in the sub-project settings, with no format check
            // in this class on email, phone or web page. DeepCopy and LoadFrom copy all ten of
            // them.
            get
            {
                return _curSubProjSettings.CustomerName.Value;
            }
            set
            {
                if (_curSubProjSettings.CustomerName.Value != value)
                {
                    _curSubProjSettings.CustomerName.Value = value;
                    OnPropertyChanged(nameof(CustomerName));
                }
            }
        }

        public string CustomerAddress
        {
            get
            {
                return _curSubProjSettings.CustomerAddress.Value;
            }
            set
            {
                if (_curSubProjSettings.CustomerAddress.Value != value)
                {
                    _curSubProjSettings.CustomerAddress.Value = value;
                    OnPropertyChanged(nameof(CustomerAddress));
                }
            }
        }

        public string CustomerPostal
        {
            get
            {
                return _curSubProjSettings.CustomerPostal.Value;
            }
            set
            {
                if (_curSubProjSettings.CustomerPostal.Value != value)
                {
                    _curSubProjSettings.CustomerPostal.Value = value;
                    OnPropertyChanged(nameof(CustomerPostal));
                }
            }
        }

        public string CustomerCountry
        {
            get
            {
                return _curSubProjSettings.CustomerCountry.Value;
            }
            set
            {
                if (_curSubProjSettings.CustomerCountry.Value != value)
                {
                    _curSubProjSettings.CustomerCountry.Value = value;
                    OnPropertyChanged(nameof(CustomerCountry));
                }
            }
        }

        public string CustomerCity
        {
            get
            {
                return _curSubProjSettings.CustomerCity.Value;
            }
            set
            {
                if (_curSubProjSettings.CustomerCity.Value != value)
                {
                    _curSubProjSettings.CustomerCity.Value = value;
                    OnPropertyChanged(nameof(CustomerCity));
                }
            }
        }

        public string CustomerPhone
        {
            get
            {
                return _curSubProjSettings.CustomerPhone.Value;
            }
            set
            {
                if (_curSubProjSettings.CustomerPhone.Value != value)
                {
                    _curSubProjSettings.CustomerPhone.Value = value;
                    OnPropertyChanged(nameof(CustomerPhone));
                }
            }
        }

        public string CustomerEmail
        {
            get
            {
                return _curSubProjSettings.CustomerEmail.Value;
            }
            set
            {
                // Stored as given, so an empty or malformed address is accepted here.
                if (_curSubProjSettings.CustomerEmail.Value != value)
                {
                    _curSubProjSettings.CustomerEmail.Value = value;
                    OnPropertyChanged(nameof(CustomerEmail));
                }
            }
        }

        public string CustomerWebPage
        {
            get
            {
                return _curSubProjSettings.CustomerWebPage.Value;
            }
            set
            {
                if (_curSubProjSettings.CustomerWebPage.Value != value)
                {
                    _curSubProjSettings.CustomerWebPage.Value = value;
                    OnPropertyChanged(nameof(CustomerWebPage));
                }
            }
        }

        public string CustomerContactPerson
        {
            get
            {
                return _curSubProjSettings.CustomerContactPerson.Value;
            }
            set
            {
                if (_curSubProjSettings.CustomerContactPerson.Value != value)
                {
                    _curSubProjSettings.CustomerContactPerson.Value = value;
                    OnPropertyChanged(nameof(CustomerContactPerson));
                }
            }
        }

        public string CustomerOrderInformation
        {
            get
            {
                return _curSubProjSettings.CustomerOrderInformation.Value;
            }
            set
            {
                if (_curSubProjSettings.CustomerOrderInformation.Value != value)
                {
                    _curSubProjSettings.CustomerOrderInformation.Value = value;
                    OnPropertyChanged(nameof(CustomerOrderInformation));
                }
            }
        }

        // Project Name text
        public string CurrentProjectName
        {
            get
            {
                return _curSubProjSettings.CurrentProjectName.Value;
            }
            set
            {
                if (_curSubProjSettings.CurrentProjectName.Value != value)
                {
                    _curSubProjSettings.CurrentProjectName.Value = value;
                }
                // Sits outside the change check, so this raises PropertyChanged on every
                // assignment, even an unchanged one. Reset, which assigns string.Empty here,
                // therefore notifies even when the name was already empty.
                OnPropertyChanged(nameof(CurrentProjectName));
            }
        }

        /// <summary>
        /// Kept as text in the sub-project settings and copied by DeepCopy and LoadFrom.
        /// </summary>
        public string AnalogueOutputUpdate
        {
            get
            {
                return _curSubProjSettings.AnalogueOutputUpdate.Value;
            }
            set
            {
                if (_curSubProjSettings.AnalogueOutputUpdate.Value != value)
                {
                    _curSubProjSettings.AnalogueOutputUpdate.Value = value;
                    OnPropertyChanged(nameof(AnalogueOutputUpdate));
                }
            }
        }

        public string SelectedLanguage
        {
            get
            {
                return _curMasterSettings.SystemLanguage.Value;
            }
            set
            {
                // The language lives in the master settings, not the sub-project settings, and is
                // copied by both DeepCopy and LoadFrom.
                if (_curMasterSettings.SystemLanguage.Value != value)
                {
                    _curMasterSettings.SystemLanguage.Value = value;
                    OnPropertyChanged(nameof(SelectedLanguage));
                }
            }
        }

        /// <summary>
        /// Enable or disable live animations
        /// </summary>
        public bool DisableLiveAnimations
        {
            get
            {
                return _disableLiveAnimations;
            }
            set
            {
                // Instance field, so the flag belongs to each document separately. DeepCopy and
                // LoadFrom copy it explicitly.
                if (_disableLiveAnimations != value)
                {
                    _disableLiveAnimations = value;
                    OnPropertyChanged(nameof(DisableLiveAnimations));
                }
            }
        }

        /// <summary>
        /// Enable or disable SimpleLive
        /// </summary>
        public bool EnableSimpleLive
        {
            get
            {
                return _enableSimpleLive;
            }
            set
            {
                // Instance-backed like DisableLiveAnimations. It is not in
                // NotifyAllPropertyChanged's list, so a full refresh leaves bindings on it
                // untouched.
                if (_enableSimpleLive != value)
                {
                    _enableSimpleLive = value;
                    OnPropertyChanged(nameof(EnableSimpleLive));
                }
            }
        }

        public bool EnableCompileVersioning
        {
            get
            {
                return _curSubProjSettings.EnableCompileVersioning.Value;
            }
            set
            {
                if (_curSubProjSettings.EnableCompileVersioning.Value != value)
                {
                    _curSubProjSettings.EnableCompileVersioning.Value = value;
                    OnPropertyChanged(nameof(EnableCompileVersioning));
                }
            }
        }

        public bool EnableCompatibilityMode
        {
            get
            {
                return _curSubProjSettings.EnableCompatibilityMode.Value;
            }
            set
            {
                if (_curSubProjSettings.EnableCompatibilityMode.Value != value)
                {
                    _curSubProjSettings.EnableCompatibilityMode.Value = value;
                }
                // Raised on every assignment, outside the change check, as in CurrentProjectName.
                // Only the write is guarded.
                OnPropertyChanged(nameof(EnableCompatibilityMode));
            }
        }

        public int DelayTimeForSH2RE16A4
        {
            get
            {
                return _curSubProjSettings.DelayTimeForSH2RE16A4.Value;
            }
            set
            {
                if (_curSubProjSettings.DelayTimeForSH2RE16A4.Value != value)
                {
                    _curSubProjSettings.DelayTimeForSH2RE16A4.Value = value;
                }
                // The same unconditional notification: assigning the same delay again still raises
                // an event.
                OnPropertyChanged(nameof(DelayTimeForSH2RE16A4));
            }
        }

        public bool Co2CalibrationEnable
        {
            get
            {
                return _curSubProjSettings.Co2CalibrationEnable.Value;
            }
            set
            {
                if (_curSubProjSettings.Co2CalibrationEnable.Value != value)
                {
                    _curSubProjSettings.Co2CalibrationEnable.Value = value;
                    OnPropertyChanged(nameof(Co2CalibrationEnable));
                }
            }
        }

        public int Co2CalibrationDaysPeriod
        {
            get
            {
                return _curSubProjSettings.Co2CalibrationDaysPeriod.Value;
            }
            set
            {
                // No comparison and no notification. The value goes straight into the settings, so
                // bindings on this property are not told of the write by this class, and the name
                // is not in NotifyAllPropertyChanged's list either.
                _curSubProjSettings.Co2CalibrationDaysPeriod.Value = value;
            }
        }
        
        /// <summary>
        /// A plain int with the usual change check. No lower or upper bound is applied here, and
        /// the same holds for the minimum sample count below.
        /// </summary>
        public int Co2CalibrationPpmMinLevel
        {
            get
            {
                return _curSubProjSettings.Co2CalibrationPpmMinLevel.Value;
            }
            set
            {
                if (_curSubProjSettings.Co2CalibrationPpmMinLevel.Value != value)
                {
                    _curSubProjSettings.Co2CalibrationPpmMinLevel.Value = value;
                    OnPropertyChanged(nameof(Co2CalibrationPpmMinLevel));
                }
            }
        }

        public int Co2CalibrationMinSamples
        {
            get
            {
                return _curSubProjSettings.Co2CalibrationMinSamples.Value;
            }
            set
            {
                if (_curSubProjSettings.Co2CalibrationMinSamples.Value != value)
                {
                    _curSubProjSettings.Co2CalibrationMinSamples.Value = value;
                    OnPropertyChanged(nameof(Co2CalibrationMinSamples));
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
                // Instance field rather than a sub-project setting, so each document keeps its own
                // flag. DeepCopy and LoadFrom copy it.
                if (_internetDataTimeUpdateEnable != value)
                {
                    _internetDataTimeUpdateEnable = value;
                    OnPropertyChanged(nameof(InternetDataTimeUpdateEnable));
                }
            }
        }
        public TimeZoneInfo SelectedFuse
        {
            get
            {
                return _selectedFuse;
            }
            set
            {
                // The selected zone is held per document. DeepCopy and LoadFrom copy the
                // reference, so a copy and its source point at the same TimeZoneInfo object.
                if (_selectedFuse != value)
                {
                    _selectedFuse = value;
                    OnPropertyChanged(nameof(SelectedFuse));
                }
            }
        }

        /// <summary>
        /// Each Tag property stores a user string for one module family. GetAllTagsForModules
        /// passes this one to NameHelper for the MotionDetector family.
        /// </summary>
        public string TagPIR
        {
            get
            {
                return _curSubProjSettings.TagPIR.Value;
            }
            set
            {
                // A tag change updates the settings and the bindings only. NameHelper keeps its
                // previous tag until GetAllTagsForModules runs again.
                if (_curSubProjSettings.TagPIR.Value != value)
                {
                    _curSubProjSettings.TagPIR.Value = value;
                    OnPropertyChanged(nameof(TagPIR));
                }
            }
        }

        /// <summary>
        /// Passed to NameHelper for the LightSwitch family.
        /// </summary>
        public string TagSWITCH
        {
            get
            {
                return _curSubProjSettings.TagSWITCH.Value;
            }
            set
            {
                if (_curSubProjSettings.TagSWITCH.Value != value)
                {
                    _curSubProjSettings.TagSWITCH.Value = value;
                    OnPropertyChanged(nameof(TagSWITCH));
                }
            }
        }

        /// <summary>
        /// Used for two families in GetAllTagsForModules: AnalogueInput and EnergyMeter both
        /// receive this value.
        /// </summary>
        public string TagANALOGUEINPUT
        {
            get
            {
                return _curSubProjSettings.TagANALOGUEINPUT.Value;
            }
            set
            {
                if (_curSubProjSettings.TagANALOGUEINPUT.Value != value)
                {
                    _curSubProjSettings.TagANALOGUEINPUT.Value = value;
                    OnPropertyChanged(nameof(TagANALOGUEINPUT));
                }
            }
        }

        public string TagTEMPDISPLAY
        {
            get
            {
                return _curSubProjSettings.TagTEMPDISPLAY.Value;
            }
            set
            {
                if (_curSubProjSettings.TagTEMPDISPLAY.Value != value)
                {
                    _curSubProjSettings.TagTEMPDISPLAY.Value = value;
                    OnPropertyChanged(nameof(TagTEMPDISPLAY));
                }
            }
        }

        public string TagTEMPSENSOR
        {
            get
            {
                return _curSubProjSettings.TagTEMPSENSOR.Value;
            }
            set
            {
                if (_curSubProjSettings.TagTEMPSENSOR.Value != value)
                {
                    _curSubProjSettings.TagTEMPSENSOR.Value = value;
                    OnPropertyChanged(nameof(TagTEMPSENSOR));
                }
            }
        }

        /// <summary>
        /// Passed to NameHelper for the HumiditySensor family.
        /// </summary>
        public string TagHUMSENSOR
        {
            get
            {
                return _curSubProjSettings.TagHUMSENSOR.Value;
            }
            set
            {
                if (_curSubProjSettings.TagHUMSENSOR.Value != value)
                {
                    _curSubProjSettings.TagHUMSENSOR.Value = value;
                    OnPropertyChanged(nameof(TagHUMSENSOR));
                }
            }
        }

        public string TagLUXSENSOR
        {
            get
            {
                return _curSubProjSettings.TagLUXSENSOR.Value;
            }
            set
            {
                if (_curSubProjSettings.TagLUXSENSOR.Value != value)
                {
                    _curSubProjSettings.TagLUXSENSOR.Value = value;
                    OnPropertyChanged(nameof(TagLUXSENSOR));
                }
            }
        }

        public string TagKEYPAD
        {
            get
            {
                return _curSubProjSettings.TagKEYPAD.Value;
            }
            set
            {
                if (_curSubProjSettings.TagKEYPAD.Value != value)
                {
                    _curSubProjSettings.TagKEYPAD.Value = value;
                    OnPropertyChanged(nameof(TagKEYPAD));
                }
            }
        }

        public string TagSMOKESENSOR
        {
            get
            {
                return _curSubProjSettings.TagSMOKESENSOR.Value;
            }
            set
            {
                if (_curSubProjSettings.TagSMOKESENSOR.Value != value)
                {
                    _curSubProjSettings.TagSMOKESENSOR.Value = value;
                    OnPropertyChanged(nameof(TagSMOKESENSOR));
                }
            }
        }

        public string TagWATERSENSOR
        {
            get
            {
                return _curSubProjSettings.TagWATERSENSOR.Value;
            }
            set
            {
                if (_curSubProjSettings.TagWATERSENSOR.Value != value)
                {
                    _curSubProjSettings.TagWATERSENSOR.Value = value;
                    OnPropertyChanged(nameof(TagWATERSENSOR));
                }
            }
        }

        public string TagANALOGUEOUTPUT
        {
            get
            {
                return _curSubProjSettings.TagANALOGUEOUTPUT.Value;
            }
            set
            {
                if (_curSubProjSettings.TagANALOGUEOUTPUT.Value != value)
                {
                    _curSubProjSettings.TagANALOGUEOUTPUT.Value = value;
                    OnPropertyChanged(nameof(TagANALOGUEOUTPUT));
                }
            }
        }

        public string TagINPUTMODULE
        {
            get
            {
                return _curSubProjSettings.TagINPUTMODULE.Value;
            }
            set
            {
                if (_curSubProjSettings.TagINPUTMODULE.Value != value)
                {
                    _curSubProjSettings.TagINPUTMODULE.Value = value;
                    OnPropertyChanged(nameof(TagINPUTMODULE));
                }
            }
        }

        /// <summary>
        /// Given to NameHelper for the CabinetModule family.
        /// </summary>
        public string TagRELAYMODULE
        {
            get
            {
                return _curSubProjSettings.TagRELAYMODULE.Value;
            }
            set
            {
                if (_curSubProjSettings.TagRELAYMODULE.Value != value)
                {
                    _curSubProjSettings.TagRELAYMODULE.Value = value;
                    OnPropertyChanged(nameof(TagRELAYMODULE));
                }
            }
        }

        public string TagIOMODULE
        {
            get
            {
                return _curSubProjSettings.TagIOMODULE.Value;
            }
            set
            {
                if (_curSubProjSettings.TagIOMODULE.Value != value)
                {
                    _curSubProjSettings.TagIOMODULE.Value = value;
                    OnPropertyChanged(nameof(TagIOMODULE));
                }
            }
        }

        public string TagROLLERBLINDMODULE
        {
            get
            {
                return _curSubProjSettings.TagROLLERBLINDMODULE.Value;
            }
            set
            {
                if (_curSubProjSettings.TagROLLERBLINDMODULE.Value != value)
                {
                    _curSubProjSettings.TagROLLERBLINDMODULE.Value = value;
                    OnPropertyChanged(nameof(TagROLLERBLINDMODULE));
                }
            }
        }

        public string TagDIMMER
        {
            get
            {
                return _curSubProjSettings.TagDIMMER.Value;
            }
            set
            {
                if (_curSubProjSettings.TagDIMMER.Value != value)
                {
                    _curSubProjSettings.TagDIMMER.Value = value;
                    OnPropertyChanged(nameof(TagDIMMER));
                }
            }
        }

        public string TagMASTERGENERATOR
        {
            get
            {
                return _curSubProjSettings.TagMASTERGENERATOR.Value;
            }
            set
            {
                if (_curSubProjSettings.TagMASTERGENERATOR.Value != value)
                {
                    _curSubProjSettings.TagMASTERGENERATOR.Value = value;
                    OnPropertyChanged(nameof(TagMASTERGENERATOR));
                }
            }
        }

        public string TagTRIACMODULE
        {
            get
            {
                return _curSubProjSettings.TagTRIACMODULE.Value;
            }
            set
            {
                if (_curSubProjSettings.TagTRIACMODULE.Value != value)
                {
                    _curSubProjSettings.TagTRIACMODULE.Value = value;
                    OnPropertyChanged(nameof(TagTRIACMODULE));
                }
            }
        }

        /// <summary>
        /// Passed to NameHelper for the Wireless family.
        /// </summary>
        public string TagWIRELESSBASE
        {
            get
            {
                return _curSubProjSettings.TagWIRELESSBASE.Value;
            }
            set
            {
                if (_curSubProjSettings.TagWIRELESSBASE.Value != value)
                {
                    _curSubProjSettings.TagWIRELESSBASE.Value = value;
                    OnPropertyChanged(nameof(TagWIRELESSBASE));
                }
            }
        }

        public string TagWINDSENSOR
        {
            get
            {
                return _curSubProjSettings.TagWINDSENSOR.Value;
            }
            set
            {
                if (_curSubProjSettings.TagWINDSENSOR.Value != value)
                {
                    _curSubProjSettings.TagWINDSENSOR.Value = value;
                    OnPropertyChanged(nameof(TagWINDSENSOR));
                }
            }
        }

        /// <summary>
        /// Passed to NameHelper for the CarPark family.
        /// </summary>
        public string TagCARPARK
        {
            get
            {
                return _curSubProjSettings.TagCARPARK.Value;
            }
            set
            {
                if (_curSubProjSettings.TagCARPARK.Value != value)
                {
                    _curSubProjSettings.TagCARPARK.Value = value;
                    OnPropertyChanged(nameof(TagCARPARK));
                }
            }
        }

        /// <summary>
        /// Indicates if the current project has a password for the controller
        /// </summary>
        public bool HasCurrentControllerPassword
        {
            get { return _hasCurrentControllerPassword; }
            set
            {
                // Changing this flag does not touch the stored password or unlock state. It does
                // change what CurrentControllerIsUnlocked returns, but only this property's name
                // is raised.
                if (_hasCurrentControllerPassword != value)
                {
                    _hasCurrentControllerPassword = value;
                    OnPropertyChanged(nameof(HasCurrentControllerPassword));
                }
            }
        }
        /// <summary>
        /// Password for the current project for the controller
        /// </summary>
        public string CurrentControllerPassword
        {
            get { return _currentControllerPassword; }
            set
            {
                // Held only in this instance and starting null. It is not part of the sub-project
                // settings, and neither DeepCopy nor LoadFrom copies it.
                if (_currentControllerPassword != value)
                {
                    _currentControllerPassword = value;
                    OnPropertyChanged(nameof(CurrentControllerPassword));
                }
            }
        }
        /// <summary>
        /// Indicates if password for the controller has been inserted and is
        /// correct
        /// </summary>
        public bool CurrentControllerIsUnlocked
        {
            get
            {
                // With no password configured, the controller counts as unlocked: has=false reads
                // true even if the stored flag is false. With has=true, the stored flag decides.
                if (!_hasCurrentControllerPassword)
                {
                    return true;
                }
                return _currentControllerIsUnlocked;
            }
            set
            {
                // Compares against the stored field, not the getter. While no password is set,
                // assigning false still updates the field and raises an event, although the getter
                // keeps returning true.
                if (_currentControllerIsUnlocked != value)
                {
                    _currentControllerIsUnlocked = value;
                    OnPropertyChanged(nameof(CurrentControllerIsUnlocked));
                }
            }
        }

        /// <summary>
        /// Sub-project flag; DeepCopy and LoadFrom both copy it as their last assignment.
        /// </summary>
        public bool IsMasterInputFilterEnabled
        {
            get { return _curSubProjSettings.IsMasterInputFilterEnabled.Value; }
            set
            {
                if (_curSubProjSettings.IsMasterInputFilterEnabled.Value != value)
                {
                    _curSubProjSettings.IsMasterInputFilterEnabled.Value = value;
                    OnPropertyChanged(nameof(IsMasterInputFilterEnabled));
                }
            }
        }
        #endregion

        #region Settings
        #region ports

        public int ModbusId
        {
            get { return _curSubProjSettings.ModbusId.Value; }
            set
            {
                if (_curSubProjSettings.ModbusId.Value != value)
                {
                    _curSubProjSettings.ModbusId.Value = value;
                    OnPropertyChanged(nameof(ModbusId));
                }
            }
        }
        public bool IsModbusTcpIpEnabled
        {
            get { return _curSubProjSettings.IsModbusTcpIpEnabled.Value; }
            set
            {
                if (_curSubProjSettings.IsModbusTcpIpEnabled.Value != value)
                {
                    _curSubProjSettings.IsModbusTcpIpEnabled.Value = value;
                    OnPropertyChanged(nameof(IsModbusTcpIpEnabled));
                }
            }
        }


        public bool IsModbusRTUEnabled
        {
            get { return _curSubProjSettings.IsModbusRTUEnabled.Value; }
            set
            {
                if (_curSubProjSettings.IsModbusRTUEnabled.Value != value)
                {
                    _curSubProjSettings.IsModbusRTUEnabled.Value = value;
                    OnPropertyChanged(nameof(IsModbusRTUEnabled));
                }
            }
        }
        public bool IsDataModbusRTUInvertedEnabled
        {
            get { return _curSubProjSettings.IsDataModbusRTUInvertedEnabled.Value; }
            set
            {
                if (_curSubProjSettings.IsDataModbusRTUInvertedEnabled.Value != value)
                {
                    _curSubProjSettings.IsDataModbusRTUInvertedEnabled.Value = value;
                    OnPropertyChanged(nameof(IsDataModbusRTUInvertedEnabled));
                }
            }
        }
        /// <summary>
        /// Baud rate, parity and stop bits are held as strings. A rate of 9600, for example, is
        /// stored as the text 9600 and compared by value.
        /// </summary>
        public string ModbusBaudRate
        {
            get { return _curSubProjSettings.ModbusBaudRate.Value; }
            set
            {
                if (_curSubProjSettings.ModbusBaudRate.Value != value)
                {
                    _curSubProjSettings.ModbusBaudRate.Value = value;
                    OnPropertyChanged(nameof(ModbusBaudRate));
                }
            }
        }

        public string ModbusParity
        {
            get { return _curSubProjSettings.ModbusParity.Value; }
            set
            {
                if (_curSubProjSettings.ModbusParity.Value != value)
                {
                    _curSubProjSettings.ModbusParity.Value = value;
                    OnPropertyChanged(nameof(ModbusParity));
                }
            }
        }

        public string ModbusStopBit
        {
            get { return _curSubProjSettings.ModbusStopBit.Value; }
            set
            {
                if (_curSubProjSettings.ModbusStopBit.Value != value)
                {
                    _curSubProjSettings.ModbusStopBit.Value = value;
                    OnPropertyChanged(nameof(ModbusStopBit));
                }
            }
        }
        public bool IsDataModbusInvertedEnabled
        {
            get { return _curSubProjSettings.IsDataModbusInvertedEnabled.Value; }
            set
            {
                if (_curSubProjSettings.IsDataModbusInvertedEnabled.Value != value)
                {
                    _curSubProjSettings.IsDataModbusInvertedEnabled.Value = value;
                    OnPropertyChanged(nameof(IsDataModbusInvertedEnabled));
                }
            }
        }

        /// <summary>
        /// Backed by the settings' ModbusPortTCP entry under the shorter public name PortTCP. There
        /// is no range check on the port number here.
        /// </summary>
        public int PortTCP
        {
            get { return _curSubProjSettings.ModbusPortTCP.Value; }
            set
            {
                if (_curSubProjSettings.ModbusPortTCP.Value != value)
                {
                    _curSubProjSettings.ModbusPortTCP.Value = value;
                    OnPropertyChanged(nameof(PortTCP));
                }
            }
        }
        #endregion

        #region MODEM Settings

        /// <summary>
        /// Free text in the sub-project settings. The constructor writes AlwaysActive here when no
        /// modem type is configured. Nothing in this class converts this string to or from the
        /// PppModemActivation enum.
        /// </summary>
        public string ModemActivationType
        {
            get { return _curSubProjSettings.ModemActivationType.Value; }
            set
            {
                if (_curSubProjSettings.ModemActivationType.Value != value)
                {
                    _curSubProjSettings.ModemActivationType.Value = value;
                    OnPropertyChanged(nameof(ModemActivationType));
                }
            }
        }

        public string PPPModemAPN
        {
            get { return _curSubProjSettings.PPPModemAPN.Value; }
            set
            {
                if (_curSubProjSettings.PPPModemAPN.Value != value)
                {
                    _curSubProjSettings.PPPModemAPN.Value = value;
                    OnPropertyChanged(nameof(PPPModemAPN));
                }
            }
        }

        /// <summary>
        /// Its emptiness gates the constructor defaults. While it is null or empty, a new document
        /// writes NO_MODEM here, together with the four related defaults.
        /// </summary>
        public string ModemType
        {
            get { return _curSubProjSettings.ModemType.Value; }
            set
            {
                if (_curSubProjSettings.ModemType.Value != value)
                {
                    _curSubProjSettings.ModemType.Value = value;
                    OnPropertyChanged(nameof(ModemType));
                }
            }
        }

        public string ModemPeriodicReset
        {
            get { return _curSubProjSettings.ModemPeriodicReset.Value; }
            set
            {
                if (_curSubProjSettings.ModemPeriodicReset.Value != value)
                {
                    _curSubProjSettings.ModemPeriodicReset.Value = value;
                    OnPropertyChanged(nameof(ModemPeriodicReset));
                }
            }
        }

        /// <summary>
        /// The constructor default is false, with an empty ping host.
        /// </summary>
        public bool ModemPingReset
        {
            get { return _curSubProjSettings.ModemPingReset.Value; }
            set
            {
                if (_curSubProjSettings.ModemPingReset.Value != value)
                {
                    _curSubProjSettings.ModemPingReset.Value = value;
                    OnPropertyChanged(nameof(ModemPingReset));
                }
            }
        }

        public string ModemPingResetHost
        {
            get { return _curSubProjSettings.ModemPingResetHost.Value; }
            set
            {
                if (_curSubProjSettings.ModemPingResetHost.Value != value)
                {
                    _curSubProjSettings.ModemPingResetHost.Value = value;
                    OnPropertyChanged(nameof(ModemPingResetHost));
                }
            }
        }

        /// <summary>
        /// Defaults to false from the constructor when no modem type is set.
        /// </summary>
        public bool Modem4G
        {
            get { return _curSubProjSettings.Modem4G.Value; }
            set
            {
                if (_curSubProjSettings.Modem4G.Value != value)
                {
                    _curSubProjSettings.Modem4G.Value = value;
                    OnPropertyChanged(nameof(Modem4G));
                }
            }
        }

        public string PPPModemConnectionNumber
        {
            get { return _curSubProjSettings.PPPModemConnectionNumber.Value; }
            set
            {
                if (_curSubProjSettings.PPPModemConnectionNumber.Value != value)
                {
                    _curSubProjSettings.PPPModemConnectionNumber.Value = value;
                    OnPropertyChanged(nameof(PPPModemConnectionNumber));
                }
            }
        }

        public string PPPModemUsername
        {
            get { return _curSubProjSettings.PPPModemUsername.Value; }
            set
            {
                if (_curSubProjSettings.PPPModemUsername.Value != value)
                {
                    _curSubProjSettings.PPPModemUsername.Value = value;
                    OnPropertyChanged(nameof(PPPModemUsername));
                }
            }
        }

        /// <summary>
        /// Stored as a string in the sub-project settings and copied by both DeepCopy and LoadFrom.
        /// </summary>
        public string PPPModemPassword
        {
            get { return _curSubProjSettings.PPPModemPassword.Value; }
            set
            {
                if (_curSubProjSettings.PPPModemPassword.Value != value)
                {
                    _curSubProjSettings.PPPModemPassword.Value = value;
                    OnPropertyChanged(nameof(PPPModemPassword));
                }
            }
        }

        #endregion

        /// <summary>
        /// Modbus default-enablement flags, one for modules and one for functions, both held in the
        /// sub-project settings.
        /// </summary>
        public bool IsModuleDefaultEnabledInModbus
        {
            get { return _curSubProjSettings.IsModuleDefaultEnabledInModbus.Value; }
            set
            {
                if (_curSubProjSettings.IsModuleDefaultEnabledInModbus.Value != value)
                {
                    _curSubProjSettings.IsModuleDefaultEnabledInModbus.Value = value;
                    OnPropertyChanged(nameof(IsModuleDefaultEnabledInModbus));
                }
            }
        }

        public bool IsFunctionDefaultEnabledInModbus
        {
            get { return _curSubProjSettings.IsFunctionDefaultEnabledInModbus.Value; }
            set
            {
                if (_curSubProjSettings.IsFunctionDefaultEnabledInModbus.Value != value)
                {
                    _curSubProjSettings.IsFunctionDefaultEnabledInModbus.Value = value;
                    OnPropertyChanged(nameof(IsFunctionDefaultEnabledInModbus));
                }
            }
        }

        public int ScheduleTime
        {
            get { return _scheduleTime; }
            set
            {
                // Per-instance value, unlike the Modbus settings around it. DeepCopy and LoadFrom
                // copy it, so it carries over into the target document.
                if (_scheduleTime != value)
                {
                    _scheduleTime = value;
                    OnPropertyChanged(nameof(ScheduleTime));
                }
            }
        }

        /// <summary>
        /// Car park colors by category
        /// </summary>
        public Dictionary<int, CarParkColor> ColorCategory { get; set; }

        /// <summary>
        /// Define if the Sofia protocol is enabled
        /// </summary>    
        public bool SofiaEnabledProtocol
        {
            // Sofia settings live in the sub-project settings. The strings are taken as given, and
            // the timeout and interval values are plain ints with no range check here.
            get
            {
                return _curSubProjSettings.SofiaEnabledProtocol.Value;
            }
            set
            {
                if (_curSubProjSettings.SofiaEnabledProtocol.Value != value)
                {
                    _curSubProjSettings.SofiaEnabledProtocol.Value = value;
                    OnPropertyChanged(nameof(SofiaEnabledProtocol));
                }
            }
        }

        /// <summary>
        ///     Gets and sets the Sofia CUPS number.
        /// </summary>
        public string SofiaCupsNumber
        {
            get { return _curSubProjSettings.SofiaCupsNumber.Value; }
            set
            {
                if (_curSubProjSettings.SofiaCupsNumber.Value != value)
                {
                    _curSubProjSettings.SofiaCupsNumber.Value = value;
                    OnPropertyChanged(nameof(SofiaCupsNumber));
                }
            }
        }

        /// <summary>
        ///     Gets and sets the Sofia serial number.
        /// </summary>
        public string SofiaSx2WebSerialNumber
        {
            get { return _curSubProjSettings.SofiaSx2WebSerialNumber.Value; }
            set
            {
                if (_curSubProjSettings.SofiaSx2WebSerialNumber.Value != value)
                {
                    _curSubProjSettings.SofiaSx2WebSerialNumber.Value = value;
                    OnPropertyChanged(nameof(SofiaSx2WebSerialNumber));
                }
            }
        }

        /// <summary>
        ///     Gets and sets the Sofia MAC address.
        /// </summary>
        public string SofiaSx2WebMacAddress
        {
            get { return _curSubProjSettings.SofiaSx2WebMacAddress.Value; }
            set
            {
                if (_curSubProjSettings.SofiaSx2WebMacAddress.Value != value)
                {
                    _curSubProjSettings.SofiaSx2WebMacAddress.Value = value;
                    OnPropertyChanged(nameof(SofiaSx2WebMacAddress));
                }
            }
        }

        /// <summary>
        /// The URL is stored as text, with no parsing or scheme check.
        /// </summary>
        public string SofiaServerUrl
        {
            get { return _curSubProjSettings.SofiaServerUrl.Value; }
            set
            {
                if (_curSubProjSettings.SofiaServerUrl.Value != value)
                {
                    _curSubProjSettings.SofiaServerUrl.Value = value;
                    OnPropertyChanged(nameof(SofiaServerUrl));
                }
            }
        }

        /// <summary>
        /// Certificate setting held as a string and copied verbatim by DeepCopy and LoadFrom.
        /// </summary>
        public string SofiaSslCertificate
        {
            get { return _curSubProjSettings.SofiaSslCertificate.Value; }
            set
            {
                if (_curSubProjSettings.SofiaSslCertificate.Value != value)
                {
                    _curSubProjSettings.SofiaSslCertificate.Value = value;
                    OnPropertyChanged(nameof(SofiaSslCertificate));
                }
            }
        }

        public bool SofiaCestTimeFormat
        {
            get { return _curSubProjSettings.SofiaCestTimeFormat.Value; }
            set
            {
                if (_curSubProjSettings.SofiaCestTimeFormat.Value != value)
                {
                    _curSubProjSettings.SofiaCestTimeFormat.Value = value;
                    OnPropertyChanged(nameof(SofiaCestTimeFormat));
                }
            }
        }

        public int SofiaSendTimeout
        {
            get { return _curSubProjSettings.SofiaSendTimeout.Value; }
            set
            {
                if (_curSubProjSettings.SofiaSendTimeout.Value != value)
                {
                    _curSubProjSettings.SofiaSendTimeout.Value = value;
                    OnPropertyChanged(nameof(SofiaSendTimeout));
                }
            }
        }
        public int SofiaBulkTimeout
        {
            get { return _curSubProjSettings.SofiaBulkTimeout.Value; }
            set
            {
                if (_curSubProjSettings.SofiaBulkTimeout.Value != value)
                {
                    _curSubProjSettings.SofiaBulkTimeout.Value = value;
                    OnPropertyChanged(nameof(SofiaBulkTimeout));
                }
            }
        }

        public int SofiaBulkInterval
        {
            get { return _curSubProjSettings.SofiaBulkInterval.Value; }
            set
            {
                if (_curSubProjSettings.SofiaBulkInterval.Value != value)
                {
                    _curSubProjSettings.SofiaBulkInterval.Value = value;
                    OnPropertyChanged(nameof(SofiaBulkInterval));
                }
            }
        }

        public int SofiaLibraryLockInterval
        {
            get { return _curSubProjSettings.SofiaLibraryLockInterval.Value; }
            set
            {
                if (_curSubProjSettings.SofiaLibraryLockInterval.Value != value)
                {
                    _curSubProjSettings.SofiaLibraryLockInterval.Value = value;
                    OnPropertyChanged(nameof(SofiaLibraryLockInterval));
                }
            }
        }

        /// <summary>
        /// Enable sending messages through Sentilo MQTT Platform
        /// </summary>
        public bool SentiloEnabledProtocol
        {
            // Sentilo switch in the sub-project settings, stored independently of
            // SofiaEnabledProtocol.
            get
            {
                return _curSubProjSettings.SentiloEnabledProtocol.Value;
            }
            set
            {
                if (_curSubProjSettings.SentiloEnabledProtocol.Value != value)
                {
                    _curSubProjSettings.SentiloEnabledProtocol.Value = value;
                    OnPropertyChanged(nameof(SentiloEnabledProtocol));
                }
            }
        }

        /// <summary>
        /// Port SOAP DCT
        /// </summary>
        public int PortSoapDct
        {
            // Plain SOAP port. The secure port below is a separate setting with its own change
            // check.
            get { return _curSubProjSettings.PortSoapDct.Value; }
            set
            {
                if (_curSubProjSettings.PortSoapDct.Value != value)
                {
                    _curSubProjSettings.PortSoapDct.Value = value;
                    OnPropertyChanged(nameof(PortSoapDct));
                }
            }
        }
        /// <summary>
        /// Port SOAP Secure DCT
        /// </summary>
        public int SecurePortSoapDct
        {
            // Copied by DeepCopy and LoadFrom next to PortSoapDct, but left out of
            // NotifyAllPropertyChanged.
            get { return _curSubProjSettings.SecurePortSoapDct.Value; }
            set
            {
                if (_curSubProjSettings.SecurePortSoapDct.Value != value)
                {
                    _curSubProjSettings.SecurePortSoapDct.Value = value;
                    OnPropertyChanged(nameof(SecurePortSoapDct));
                }
            }
        }

        /// <summary>
        /// Represents the enabling of the automatic backup service
        /// </summary>
        public bool DisasterRecoveryEnabledBackupService
        {
            // Disaster-recovery settings are sub-project values with the usual change check. None
            // of them appears in NotifyAllPropertyChanged.
            get
            {
                return _curSubProjSettings.DisasterRecoveryEnabledBackupService.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryEnabledBackupService.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryEnabledBackupService.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryEnabledBackupService));
                }
            }
        }

        /// <summary>
        /// Represents the enableing of the remote backup service
        /// </summary>
        public bool DisasterRecoveryEnabledRemoteBackup
        {
            get
            {
                return _curSubProjSettings.DisasterRecoveryEnabledRemoteBackup.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryEnabledRemoteBackup.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryEnabledRemoteBackup.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryEnabledRemoteBackup));
                }
            }
        }

        /// <summary>
        /// Represents the storage type inside the controller
        /// </summary>
        public string DisasterRecoveryStorageType
        {
            get
            {
                return _curSubProjSettings.DisasterRecoveryStorageType.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryStorageType.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryStorageType.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryStorageType));
                }
            }
        }

        /// <summary>
        /// Represents the schedule type that will accomplish the requirements chosen by the user
        /// </summary>
        public string DisasterRecoveryScheduleType
        {
            get
            {
                return _curSubProjSettings.DisasterRecoveryScheduleType.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryScheduleType.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryScheduleType.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryScheduleType));
                }
            }
        }

        /// <summary>
        /// Represents the schedule day required to accomplish the backup service
        /// </summary>
        public int DisasterRecoveryScheduleDay
        {
            // The day is held as an int, and this class applies no range check to it.
            get
            {
                return _curSubProjSettings.DisasterRecoveryScheduleDay.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryScheduleDay.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryScheduleDay.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryScheduleDay));
                }
            }
        }

        /// <summary>
        /// Represents the schedule day chosen for the start of the following backup service
        /// </summary>
        public string DisasterRecoveryScheduleDateTime
        {
            // Kept as a string rather than a DateTime, so this class does no date parsing or
            // validation.
            get
            {
                return _curSubProjSettings.DisasterRecoveryScheduleDateTime.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryScheduleDateTime.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryScheduleDateTime.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryScheduleDateTime));
                }
            }
        }

        /// <summary>
        /// Represents the server protocol required for export the database
        /// </summary>
        public string DisasterRecoveryServerProtocol
        {
            get
            {
                return _curSubProjSettings.DisasterRecoveryServerProtocol.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryServerProtocol.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryServerProtocol.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryServerProtocol));
                }
            }
        }

        /// <summary>
        /// Represents the access option to the remote server
        /// </summary>
        public string DisasterRecoveryServerAuthenticationMode
        {
            get
            {
                return _curSubProjSettings.DisasterRecoveryServerAuthenticationMode.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryServerAuthenticationMode.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryServerAuthenticationMode.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryServerAuthenticationMode));
                }
            }
        }

        /// <summary>
        /// Represents the address of the server in order to import the database from the remote location
        /// </summary>
        public string DisasterRecoveryServerAddress
        {
            get
            {
                return _curSubProjSettings.DisasterRecoveryServerAddress.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryServerAddress.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryServerAddress.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryServerAddress));
                }
            }
        }

        /// <summary>
        /// Represents the directory required for exporting the database
        /// </summary>
        public string DisasterRecoveryServerDirectory
        {
            get
            {
                return _curSubProjSettings.DisasterRecoveryServerDirectory.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryServerDirectory.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryServerDirectory.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryServerDirectory));
                }
            }
        }

        /// <summary>
        /// Represents the server user required for exporting the database
        /// </summary>
        public string DisasterRecoveryServerUsername
        {
            get
            {
                return _curSubProjSettings.DisasterRecoveryServerUsername.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryServerUsername.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryServerUsername.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryServerUsername));
                }
            }
        }

        /// <summary>
        /// Represents the user password required for importing the database
        /// </summary>
        public string DisasterRecoveryServerPassword
        {
            // Kept as plain text in the settings and copied by DeepCopy and LoadFrom.
            get
            {
                return _curSubProjSettings.DisasterRecoveryServerPassword.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryServerPassword.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryServerPassword.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryServerPassword));
                }
            }
        }

        /// <summary>
        /// Represents the private key required for importing the database
        /// </summary>
        public string DisasterRecoveryServerSharedKeyPrivate
        {
            // DeepCopy and LoadFrom assign DisasterRecoveryServerSharedKey but not this property.
            // The target reads the shared sub-project value while that sub-project is current.
            get
            {
                return _curSubProjSettings.DisasterRecoveryServerSharedKeyPrivate.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryServerSharedKeyPrivate.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryServerSharedKeyPrivate.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryServerSharedKeyPrivate));
                }
            }
        }

        /// <summary>
        /// Represents the public key required for exporting the database
        /// </summary>
        public string DisasterRecoveryServerSharedKey
        {
            get
            {
                return _curSubProjSettings.DisasterRecoveryServerSharedKey.Value;
            }
            set
            {
                if (_curSubProjSettings.DisasterRecoveryServerSharedKey.Value != value)
                {
                    _curSubProjSettings.DisasterRecoveryServerSharedKey.Value = value;
                    OnPropertyChanged(nameof(DisasterRecoveryServerSharedKey));
                }
            }
        }

        /// <summary>
        /// Represents the use of the http connection
        /// </summary>
        public bool IsHttpEnabled
        {
            // The public name IsHttpEnabled maps to the settings' HttpEnabled entry. The HTTPS
            // members below use the same mapping without the Is prefix.
            get
            {
                return _curSubProjSettings.HttpEnabled.Value;
            }
            set
            {

                if (_curSubProjSettings.HttpEnabled.Value != value)
                {
                    _curSubProjSettings.HttpEnabled.Value = value;
                    OnPropertyChanged(nameof(IsHttpEnabled));
                }
            }
        }

        /// <summary>
        /// Represents the use of the https connection
        /// </summary>
        public bool IsHttpsEnabled
        {
            get
            {
                return _curSubProjSettings.HttpsEnabled.Value;
            }
            set
            {
                if (_curSubProjSettings.HttpsEnabled.Value != value)
                {
                    _curSubProjSettings.HttpsEnabled.Value = value;
                    OnPropertyChanged(nameof(IsHttpsEnabled));
                }
            }
        }

        /// <summary>
        /// Represents the port value for the http connection
        /// </summary>
        public int HttpPort
        {
            // Port numbers are plain ints with no range check here. The HTTP and HTTPS ports are
            // compared and stored independently.
            get
            {
                return _curSubProjSettings.HttpPort.Value;
            }
            set
            {
                if (_curSubProjSettings.HttpPort.Value != value)
                {
                    _curSubProjSettings.HttpPort.Value = value;
                    OnPropertyChanged(nameof(HttpPort));
                }
            }
        }

        /// <summary>
        /// Represents the port value for the https connection
        /// </summary>
        public int HttpsPort
        {
            get
            {
                return _curSubProjSettings.HttpsPort.Value;
            }
            set
            {
                if (_curSubProjSettings.HttpsPort.Value != value)
                {
                    _curSubProjSettings.HttpsPort.Value = value;
                    OnPropertyChanged(nameof(HttpsPort));
                }
            }
        }

        /// <summary>
        /// Represents the https request that will be forwarded to the predefined http port
        /// </summary>
        public bool IsHttpsForwardEnabled
        {
            // The forward flag is stored separately from IsHttpsEnabled, and nothing in this class
            // makes one depend on the other.
            get
            {
                return _curSubProjSettings.HttpsForwardEnabled.Value;
            }
            set
            {
                if (_curSubProjSettings.HttpsForwardEnabled.Value != value)
                {
                    _curSubProjSettings.HttpsForwardEnabled.Value = value;
                    OnPropertyChanged(nameof(IsHttpsForwardEnabled));
                }
            }
        }

        #endregion

        /// <summary>
        ///     Represents the default directory for save project user.
        /// </summary>
        public string UserProjectDefaultDirectory
        {
            // Read-only and computed on each access from ToolVersionHelper, so the path is never
            // stored, copied or notified by this class.
            get { return ToolVersionHelper.Instance.GetToolFolderPath(); }
        }

        #region [DeepCopy]

        /// <summary>
        /// Builds a new document and assigns values member by member through its setters. The
        /// constructor runs first, so the copy starts with freshly loaded colors before they are
        /// overwritten. Settings-backed properties resolve to the same ConfigurationModel store in
        /// both documents while the same sub-project is current, so those assignments write back
        /// the value already there and their change checks stay quiet. The fields kept per
        /// instance, such as Description, Guid and ScheduleTime, are where the copy gets its own
        /// state.
        /// </summary>
        public InstallationDocument DeepCopy()
        {
            // The new instance has no PropertyChanged subscribers, so nothing assigned below
            // reaches any listener.
            var document = new InstallationDocument();
            document.CurrentProjectName = CurrentProjectName;
            document.CustomerAddress = CustomerAddress;
            document.CustomerCity = CustomerCity;
            document.CustomerContactPerson = CustomerContactPerson;
            document.CustomerCountry = CustomerCountry;
            document.CustomerEmail = CustomerEmail;
            document.CustomerName = CustomerName;
            document.CustomerOrderInformation = CustomerOrderInformation;
            document.CustomerPhone = CustomerPhone;
            document.CustomerPostal = CustomerPostal;
            document.CustomerWebPage = CustomerWebPage;
            document.Description = Description;
            document.Guid = Guid;
            document.DatabaseLoggingInterval = DatabaseLoggingInterval;
            document.DmdTime = DmdTime;
            document.InternetDataTimeUpdateEnable = InternetDataTimeUpdateEnable;
            document.AnalogueOutputUpdate = AnalogueOutputUpdate;
            document.SelectedLanguage = SelectedLanguage;
            document.DisableLiveAnimations = DisableLiveAnimations;
            document.EnableSimpleLive = EnableSimpleLive;
            document.EnableCompileVersioning = EnableCompileVersioning;
            document.EnableCompatibilityMode = EnableCompatibilityMode;
            document.DelayTimeForSH2RE16A4 = DelayTimeForSH2RE16A4;
            document.Co2CalibrationEnable = Co2CalibrationEnable;
            document.Co2CalibrationDaysPeriod = Co2CalibrationDaysPeriod;
            document.Co2CalibrationPpmMinLevel = Co2CalibrationPpmMinLevel;
            document.Co2CalibrationMinSamples = Co2CalibrationMinSamples;
            // The list is serialized and rebuilt rather than shared, so editing the copy's list
            // leaves the source's list unchanged. This requires every element to be serializable.
            document.Co2CalibrationDaysPeriodList = DeepClone(Co2CalibrationDaysPeriodList);
            document.SelectedFuse = SelectedFuse;
            document.TagMASTERGENERATOR = TagMASTERGENERATOR;
            document.TagDIMMER = TagDIMMER;
            document.TagHUMSENSOR = TagHUMSENSOR;
            document.TagINPUTMODULE = TagINPUTMODULE;
            document.TagIOMODULE = TagIOMODULE;
            document.TagANALOGUEINPUT = TagANALOGUEINPUT;
            document.TagKEYPAD = TagKEYPAD;
            document.TagLUXSENSOR = TagLUXSENSOR;
            document.TagANALOGUEOUTPUT = TagANALOGUEOUTPUT;
            document.TagPIR = TagPIR;
            document.TagRELAYMODULE = TagRELAYMODULE;
            document.TagROLLERBLINDMODULE = TagROLLERBLINDMODULE;
            document.TagSMOKESENSOR = TagSMOKESENSOR;
            document.TagSWITCH = TagSWITCH;
            document.TagTEMPDISPLAY = TagTEMPDISPLAY;
            document.TagTEMPSENSOR = TagTEMPSENSOR;
            document.TagTRIACMODULE = TagTRIACMODULE;
            document.TagWATERSENSOR = TagWATERSENSOR;
            document.TagWINDSENSOR = TagWINDSENSOR;
            document.TagCARPARK = TagCARPARK;
            document.TagWIRELESSBASE = TagWIRELESSBASE;
            document.TemperatureScale = TemperatureScale;
            // GetCopy produces a separate version object before it reaches the setter. The setter
            // stores it in the shared master settings only when its comparison reports a
            // difference.
            document.ToolVersion = ToolVersion.GetCopy();
            document.ScheduleTime = ScheduleTime;
            document.PortTCP = PortTCP;
            document.ModbusId = ModbusId;
            document.IsModbusTcpIpEnabled = IsModbusTcpIpEnabled;
            document.IsDataModbusInvertedEnabled = IsDataModbusInvertedEnabled;
            document.ModbusId = ModbusId;
            document.ScheduleTime = ScheduleTime;
            document.ModemActivationType = ModemActivationType;
            document.ModemType = ModemType;
            document.ModemPeriodicReset = ModemPeriodicReset;
            document.ModemPingReset = ModemPingReset;
            document.ModemPingResetHost = ModemPingResetHost;
            document.Modem4G = Modem4G;
            document.PPPModemAPN = PPPModemAPN;
            document.PPPModemConnectionNumber = PPPModemConnectionNumber;
            document.PPPModemUsername = PPPModemUsername;
            document.PPPModemPassword = PPPModemPassword;
            document.IsModuleDefaultEnabledInModbus = IsModuleDefaultEnabledInModbus;
            document.IsFunctionDefaultEnabledInModbus = IsFunctionDefaultEnabledInModbus;
            document.IsModbusRTUEnabled = IsModbusRTUEnabled;
            document.IsDataModbusRTUInvertedEnabled = IsDataModbusRTUInvertedEnabled;
            document.ModbusBaudRate = ModbusBaudRate;
            document.ModbusParity = ModbusParity;
            document.ModbusStopBit = ModbusStopBit;

            document.SBWebIdentifier = SBWebIdentifier;
            document.BinaryInputInstanceStart = BinaryInputInstanceStart;
            document.BinaryOutputInstanceStart = BinaryOutputInstanceStart;
            document.AnalogInputInstanceStart = AnalogInputInstanceStart;
            document.AnalogOutputInstanceStart = AnalogOutputInstanceStart;
            document.MultistateOutputInstanceStart = MultistateOutputInstanceStart;
            document.MultistateInputInstanceStart = MultistateInputInstanceStart;
            document.BitStringInputStart = BitStringInputStart;
            document.AnalogueValueStart = AnalogueValueStart;
            document.UseAnalogueValueInsteadAnalogueInput = UseAnalogueValueInsteadAnalogueInput;
            document.EnableBBMD = EnableBBMD;
            document.IpAddBBMD = IpAddBBMD;
            document.IpAddBBMD2 = IpAddBBMD2;
            document.IpAddBBMD3 = IpAddBBMD3;
            document.SubnetMaskAddBBMD = SubnetMaskAddBBMD;
            document.SubnetMaskAddBBMD2 = SubnetMaskAddBBMD2;
            document.SubnetMaskAddBBMD3 = SubnetMaskAddBBMD3;
            document.DeviceComunicationControlPassword = DeviceComunicationControlPassword;
            document.BacnetDeviceName = BacnetDeviceName;

            // Clears the entries the constructor loaded from CarParkCategoryHelper, so the copy
            // ends with exactly the source's keys.
            document.ColorCategory.Clear();
            foreach (KeyValuePair<int, CarParkColor> color in ColorCategory)
            {
                // One new CarParkColor per entry, copying the four members named here, so changing
                // a color in one document leaves the other untouched. Any other member of
                // CarParkColor keeps its default value in the copy.
                document.ColorCategory.Add(color.Key, new CarParkColor
                {
                    Red = color.Value.Red,
                    Green = color.Value.Green,
                    Blue = color.Value.Blue,
                    CategoryNameLabel = color.Value.CategoryNameLabel
                });
            }

            // The Sofia, Sentilo, SOAP port, disaster-recovery and HTTP settings that follow also
            // resolve to the shared sub-project store.
            document.SofiaEnabledProtocol = SofiaEnabledProtocol;
            document.SofiaCupsNumber = SofiaCupsNumber;
            document.SofiaSx2WebMacAddress = SofiaSx2WebMacAddress;
            document.SofiaSx2WebSerialNumber = SofiaSx2WebSerialNumber;
            document.SofiaServerUrl = SofiaServerUrl;
            document.SofiaSslCertificate = SofiaSslCertificate;
            document.SofiaSendTimeout = SofiaSendTimeout;
            document.SofiaBulkTimeout = SofiaBulkTimeout;
            document.SofiaBulkInterval = SofiaBulkInterval;
            document.SofiaLibraryLockInterval = SofiaLibraryLockInterval;
            document.SofiaCestTimeFormat = SofiaCestTimeFormat;
            document.SentiloEnabledProtocol = SentiloEnabledProtocol;

            document.PortSoapDct = PortSoapDct;
            document.SecurePortSoapDct = SecurePortSoapDct;

            document.DisasterRecoveryEnabledBackupService = DisasterRecoveryEnabledBackupService;
            document.DisasterRecoveryEnabledRemoteBackup = DisasterRecoveryEnabledRemoteBackup;
            document.DisasterRecoveryStorageType = DisasterRecoveryStorageType;
            document.DisasterRecoveryScheduleType = DisasterRecoveryScheduleType;
            document.DisasterRecoveryScheduleDay = DisasterRecoveryScheduleDay;
            document.DisasterRecoveryScheduleDateTime = DisasterRecoveryScheduleDateTime;
            document.DisasterRecoveryServerProtocol = DisasterRecoveryServerProtocol;
            document.DisasterRecoveryServerAuthenticationMode = DisasterRecoveryServerAuthenticationMode;
            document.DisasterRecoveryServerAddress = DisasterRecoveryServerAddress;
            document.DisasterRecoveryServerDirectory = DisasterRecoveryServerDirectory;
            document.DisasterRecoveryServerUsername = DisasterRecoveryServerUsername;
            document.DisasterRecoveryServerPassword = DisasterRecoveryServerPassword;
            document.DisasterRecoveryServerSharedKey = DisasterRecoveryServerSharedKey;

            document.IsHttpEnabled = IsHttpEnabled;
            document.IsHttpsEnabled = IsHttpsEnabled;
            document.IsHttpsForwardEnabled = IsHttpsForwardEnabled;
            document.HttpPort = HttpPort;
            document.HttpsPort = HttpsPort;

            document.IsMasterInputFilterEnabled = IsMasterInputFilterEnabled;
            // The copy has no subscribers. Its FileInfo, CompileToolVersion, reload counts and
            // controller-password state keep the values its constructor gave them.
            return document;
        }

        #endregion

        #region [List]

        /// <summary>
        /// Round-trips obj through BinaryFormatter in memory to produce an independent object
        /// graph. The whole graph must be serializable; otherwise Serialize throws
        /// SerializationException and nothing is returned.
        /// </summary>
        public static T DeepClone<T>(T obj)
        {
            using (var ms = new MemoryStream())
            {
                // A new formatter is created for each call. The memory stream is disposed when the
                // using block ends, after the result has been read from it.
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(ms, obj);
                // Rewinds the stream: after Serialize the position sits at the end, and
                // Deserialize reads from the current position.
                ms.Position = 0;

                // The cast matches because the graph was produced from obj, whose type is T.
                return (T)formatter.Deserialize(ms);
            }
        }

        #endregion

        /// <summary>
        /// Overwrites this document with doc's values through the setters, so listeners on this
        /// document receive PropertyChanged for each value that differs. Settings-backed values
        /// resolve to the same shared store when both documents read the same sub-project. doc must
        /// be non-null, with a non-null ColorCategory and ToolVersion, and this document's
        /// ColorCategory must be non-null too. The method finishes by pushing the module tags into
        /// NameHelper.
        /// </summary>
        internal void LoadFrom(InstallationDocument doc)
        {
            this.CurrentProjectName = doc.CurrentProjectName;
            this.SenderName = doc.SenderName;
            this.ServerSMTP = doc.ServerSMTP;
            this.UsernameServerSMTP = doc.UsernameServerSMTP;
            this.IpAddress = doc.IpAddress;
            this.MailSubject = doc.MailSubject;
            this.SmtpEnableSSL = doc.SmtpEnableSSL;
            this.PasswordServerSMTP = doc.PasswordServerSMTP;
            this.CustomerAddress = doc.CustomerAddress;
            this.CustomerCity = doc.CustomerCity;
            this.CustomerContactPerson = doc.CustomerContactPerson;
            this.CustomerCountry = doc.CustomerCountry;
            this.CustomerEmail = doc.CustomerEmail;
            this.CustomerName = doc.CustomerName;
            this.CustomerOrderInformation = doc.CustomerOrderInformation;
            this.CustomerPhone = doc.CustomerPhone;
            this.CustomerPostal = doc.CustomerPostal;
            this.CustomerWebPage = doc.CustomerWebPage;
            this.Description = doc.Description;
            this.Guid = doc.Guid;
            this.ShutdownRestoreInterval = doc.ShutdownRestoreInterval;
            this.DatabaseLoggingInterval = doc.DatabaseLoggingInterval;
            this.DmdTime = doc.DmdTime;
            this.AnalogueOutputUpdate = doc.AnalogueOutputUpdate;
            this.SelectedLanguage = doc.SelectedLanguage;
            this.DisableLiveAnimations = doc.DisableLiveAnimations;
            this.EnableSimpleLive = doc.EnableSimpleLive;
            this.EnableCompileVersioning = doc.EnableCompileVersioning;
            this.EnableCompatibilityMode = doc.EnableCompatibilityMode;
            this.DelayTimeForSH2RE16A4 = doc.DelayTimeForSH2RE16A4;

            this.Co2CalibrationEnable = doc.Co2CalibrationEnable;
            this.Co2CalibrationDaysPeriod = doc.Co2CalibrationDaysPeriod;
            this.Co2CalibrationPpmMinLevel = doc.Co2CalibrationPpmMinLevel;
            this.Co2CalibrationMinSamples = doc.Co2CalibrationMinSamples;
            // Cloned rather than shared, as in DeepCopy, so later edits to either list stay
            // separate.
            this.Co2CalibrationDaysPeriodList = DeepClone(doc.Co2CalibrationDaysPeriodList);

            // A null FileInfo on doc leaves this document's current FileInfo in place rather than
            // clearing it.
            if (doc.FileInfo != null)
            {
                // A new FileInfo is built from the full path, so the two documents do not share
                // one FileInfo object. Because the setter compares references, this assignment
                // raises a notification.
                this.FileInfo = new FileInfo(doc.FileInfo.FullName);
            }
            this.InternetDataTimeUpdateEnable = doc.InternetDataTimeUpdateEnable;
            this.SelectedFuse = doc.SelectedFuse;
            this.TagMASTERGENERATOR = doc.TagMASTERGENERATOR;
            this.TagDIMMER = doc.TagDIMMER;
            this.TagHUMSENSOR = doc.TagHUMSENSOR;
            this.TagINPUTMODULE = doc.TagINPUTMODULE;
            this.TagIOMODULE = doc.TagIOMODULE;
            this.TagANALOGUEINPUT = doc.TagANALOGUEINPUT;
            this.TagKEYPAD = doc.TagKEYPAD;
            this.TagLUXSENSOR = doc.TagLUXSENSOR;
            this.TagANALOGUEOUTPUT = doc.TagANALOGUEOUTPUT;
            this.TagPIR = doc.TagPIR;
            this.TagRELAYMODULE = doc.TagRELAYMODULE;
            this.TagROLLERBLINDMODULE = doc.TagROLLERBLINDMODULE;
            this.TagSMOKESENSOR = doc.TagSMOKESENSOR;
            this.TagSWITCH = doc.TagSWITCH;
            this.TagTEMPDISPLAY = doc.TagTEMPDISPLAY;
            this.TagTEMPSENSOR = doc.TagTEMPSENSOR;
            this.TagTRIACMODULE = doc.TagTRIACMODULE;
            this.TagWATERSENSOR = doc.TagWATERSENSOR;
            this.TagWINDSENSOR = doc.TagWINDSENSOR;
            this.TagCARPARK = doc.TagCARPARK;
            this.TagWIRELESSBASE = doc.TagWIRELESSBASE;
            this.TemperatureScale = doc.TemperatureScale;
            // Copied through GetCopy, as in DeepCopy, before going to the master settings.
            this.ToolVersion = doc.ToolVersion.GetCopy();
            this.ScheduleTime = doc.ScheduleTime;
            this.PortTCP = doc.PortTCP;
            this.ModbusId = doc.ModbusId;
            this.IsModbusTcpIpEnabled = doc.IsModbusTcpIpEnabled;
            this.IsDataModbusInvertedEnabled = doc.IsDataModbusInvertedEnabled;
            this.ModbusId = doc.ModbusId;
            this.ScheduleTime = doc.ScheduleTime;
            this.ModemActivationType = doc.ModemActivationType;
            this.ModemType = doc.ModemType;
            this.ModemPeriodicReset = doc.ModemPeriodicReset;
            this.ModemPingReset = doc.ModemPingReset;
            this.ModemPingResetHost = doc.ModemPingResetHost;
            this.Modem4G = doc.Modem4G;
            this.PPPModemAPN = doc.PPPModemAPN;
            this.PPPModemConnectionNumber = doc.PPPModemConnectionNumber;
            this.PPPModemUsername = doc.PPPModemUsername;
            this.PPPModemPassword = doc.PPPModemPassword;
            this.IsModuleDefaultEnabledInModbus = doc.IsModuleDefaultEnabledInModbus;
            this.IsFunctionDefaultEnabledInModbus = doc.IsFunctionDefaultEnabledInModbus;
            this.IsModbusRTUEnabled = doc.IsModbusRTUEnabled;
            this.IsDataModbusRTUInvertedEnabled = doc.IsDataModbusRTUInvertedEnabled;
            this.ModbusBaudRate = doc.ModbusBaudRate;
            this.ModbusStopBit = doc.ModbusStopBit;

            this.SBWebIdentifier = doc.SBWebIdentifier;
            this.BinaryInputInstanceStart = doc.BinaryInputInstanceStart;
            this.BinaryOutputInstanceStart = doc.BinaryOutputInstanceStart;
            this.AnalogInputInstanceStart = doc.AnalogInputInstanceStart;
            this.AnalogOutputInstanceStart = doc.AnalogOutputInstanceStart;
            this.MultistateOutputInstanceStart = doc.MultistateOutputInstanceStart;
            this.MultistateInputInstanceStart = doc.MultistateInputInstanceStart;
            this.AnalogueValueStart = doc.AnalogueValueStart;
            this.BitStringInputStart = doc.BitStringInputStart;
            this.UseAnalogueValueInsteadAnalogueInput = doc.UseAnalogueValueInsteadAnalogueInput;
            this.EnableBBMD = doc.EnableBBMD;
            this.IpAddBBMD = doc.IpAddBBMD;
            this.IpAddBBMD2 = doc.IpAddBBMD2;
            this.IpAddBBMD3 = doc.IpAddBBMD3;
            this.SubnetMaskAddBBMD = doc.SubnetMaskAddBBMD;
            this.SubnetMaskAddBBMD2 = doc.SubnetMaskAddBBMD2;
            this.SubnetMaskAddBBMD3 = doc.SubnetMaskAddBBMD3;
            this.DeviceComunicationControlPassword = doc.DeviceComunicationControlPassword;
            this.BacnetDeviceName = doc.BacnetDeviceName;

            // Emptied and refilled with new CarParkColor objects, so afterwards it holds exactly
            // doc's keys with independent color objects.
            this.ColorCategory.Clear();
            foreach (KeyValuePair<int, CarParkColor> color in doc.ColorCategory)
            {
                this.ColorCategory.Add(color.Key, new CarParkColor
                {
                    Red = color.Value.Red,
                    Green = color.Value.Green,
                    Blue = color.Value.Blue,
                    CategoryNameLabel = color.Value.CategoryNameLabel
                });
            }

            this.SofiaEnabledProtocol = doc.SofiaEnabledProtocol;
            this.SofiaCupsNumber = doc.SofiaCupsNumber;
            this.SofiaSx2WebMacAddress = doc.SofiaSx2WebMacAddress;
            this.SofiaSx2WebSerialNumber = doc.SofiaSx2WebSerialNumber;
            this.SofiaServerUrl = doc.SofiaServerUrl;
            this.SofiaSslCertificate = doc.SofiaSslCertificate;
            this.SofiaSendTimeout = doc.SofiaSendTimeout;
            this.SofiaBulkTimeout = doc.SofiaBulkTimeout;
            this.SofiaBulkInterval = doc.SofiaBulkInterval;
            this.SofiaLibraryLockInterval = doc.SofiaLibraryLockInterval;
            this.SofiaCestTimeFormat = doc.SofiaCestTimeFormat;
            this.SentiloEnabledProtocol = doc.SentiloEnabledProtocol;

            this.DisasterRecoveryEnabledBackupService = doc.DisasterRecoveryEnabledBackupService;
            this.DisasterRecoveryEnabledRemoteBackup = doc.DisasterRecoveryEnabledRemoteBackup;
            this.DisasterRecoveryStorageType = doc.DisasterRecoveryStorageType;
            this.DisasterRecoveryScheduleType = doc.DisasterRecoveryScheduleType;
            this.DisasterRecoveryScheduleDay = doc.DisasterRecoveryScheduleDay;
            this.DisasterRecoveryScheduleDateTime = doc.DisasterRecoveryScheduleDateTime;
            this.DisasterRecoveryServerProtocol = doc.DisasterRecoveryServerProtocol;
            this.DisasterRecoveryServerAuthenticationMode = doc.DisasterRecoveryServerAuthenticationMode;
            this.DisasterRecoveryServerAddress = doc.DisasterRecoveryServerAddress;
            this.DisasterRecoveryServerDirectory = doc.DisasterRecoveryServerDirectory;
            this.DisasterRecoveryServerUsername = doc.DisasterRecoveryServerUsername;
            this.DisasterRecoveryServerPassword = doc.DisasterRecoveryServerPassword;
            this.DisasterRecoveryServerSharedKey = doc.DisasterRecoveryServerSharedKey;

            this.PortSoapDct = doc.PortSoapDct;
            this.SecurePortSoapDct = doc.SecurePortSoapDct;

            this.IsHttpEnabled = doc.IsHttpEnabled;
            this.IsHttpsEnabled = doc.IsHttpsEnabled;
            this.IsHttpsForwardEnabled = doc.IsHttpsForwardEnabled;
            this.HttpPort = doc.HttpPort;
            this.HttpsPort = doc.HttpsPort;

            this.IsMasterInputFilterEnabled = doc.IsMasterInputFilterEnabled;

            // Runs after every tag has been assigned, so NameHelper receives the loaded values
            // rather than the previous ones.
            GetAllTagsForModules();
        }

        /// <summary>
        /// Pushes the current tag strings into NameHelper, one SetFamilyUserTag call per module
        /// family: twenty-two calls driven by twenty-one tag properties. The tag setters do not
        /// call this, so after a tag is edited NameHelper keeps the old value until this runs
        /// again.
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
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__CarPark, TagCARPARK);
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__Wireless, TagWIRELESSBASE);
            // EnergyMeter reuses the analogue-input tag, so both families share one user tag, and
            // changing TagANALOGUEINPUT affects both on the next call.
            GetNameHelper().SetFamilyUserTag(ElementFamilies.Module__EnergyMeter, TagANALOGUEINPUT);
        }

        /// <summary>
        /// Thin wrapper over NameHelper.GetInstance, called once per family in
        /// GetAllTagsForModules.
        /// </summary>
        private static NameHelper GetNameHelper()
        {
            return NameHelper.GetInstance();
        }

        /// <summary>
        /// Function responsible for re-initialization of important object properties.
        /// </summary>
        public void Reset()
        {
            // Clears only the project name and leaves every other setting and instance field as it
            // was. The name setter notifies even if the name was already empty.
            CurrentProjectName = string.Empty;
        }

        /// <summary>
        /// <see cref="System.IDisposable.Dispose"/>.
        /// </summary>
        public void Dispose()
        {

        }

        /// <summary>
        /// Activation modes with implicit values 0 to 3 in declaration order, so
        /// PppActivation_Inactive is 0 and PppActivation_Eth0Check is 3.
        /// </summary>
        public enum PppModemActivation
        {
            PppActivation_Inactive,
            PppActivation_AlwaysActive,
            PppActivation_Eth0Backup,
            PppActivation_Eth0Check
        }

        /// <summary>
        /// Flags enum with one bit per weekday, so days combine with bitwise or. Monday | Wednesday
        /// is 2 + 8 = 10, and all seven days together make 127.
        /// </summary>
        [Flags]
        public enum Days
        {
            /// <summary>
            /// None is 0, the empty set. Test for a day with (value &amp; Days.Monday) != 0;
            /// HasFlag(Days.None) is true for every value, so it cannot detect an empty set.
            /// </summary>
            None = 0,
            Sunday = 1,
            Monday = 2,
            Tuesday = 4,
            Wednesday = 8,
            Thursday = 16,
            Friday = 32,
            Saturday = 64
        }
    }
}
