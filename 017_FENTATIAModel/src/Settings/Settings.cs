/*
 * Holds application and user settings as plain property bags: startup code hands one
 * SettingsApplication and one SettingsDefault to Settings.SetupSettings, and the rest of the
 * program reads them through the static Application and Default properties. Neither bag validates
 * or converts anything, so every range, unit or format rule lives with the code that reads or
 * writes these values.
 */
using System;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour;

namespace FENTATIA.Model.Settings
{
    /// <summary>
    /// Global access point; both properties stay null until SetupSettings runs, so reading a member
    /// through them earlier throws NullReferenceException.
    /// </summary>
    public static class Settings
    {
        public static SettingsApplication Application { get; private set; }
        public static SettingsDefault Default { get; private set; }

        /// <summary>
        /// Stores the references as given, with no null check and no copy, so later changes made
        /// through the caller's objects show through Application and Default, and a second call
        /// replaces both.
        /// </summary>
        public static void SetupSettings(SettingsApplication appSettings, SettingsDefault defaults)
        {
            Application = appSettings;
            Default = defaults;
        }

    }
    /// <summary>
    /// Build and version facts kept entirely as strings; nothing here parses them or keeps
    /// FullVersionString consistent with AppMajor, AppMinor and AppUpdate.
    /// </summary>
    public class SettingsApplication
    {
        public string ClientSettingsProviderServiceUri { get; set; }
        public string AppMajor { get; set; }
        public string AppMinor { get; set; }
        public string AppUpdate { get; set; }
        public string AppTarget { get; set; }
        public string MilestoneRC { get; set; }
        public string Company { get; set; }
        public string Product { get; set; }
        public string Year { get; set; }
        public string ToolType { get; set; }
        public string DefineConstants { get; set; }
        public string FullVersionString { get; set; }
        /// <summary>
        /// BuildDate is a string of its own, separate from BuildDateString; no conversion between
        /// them happens here.
        /// </summary>
        public string BuildDate { get; set; }
        public string BuildsToday { get; set; }
        public string BuildDateString { get; set; }
        public string Copyright { get; set; }
        public string Trademark { get; set; }

    }
    /// <summary>
    /// Mutable per-user values; a property that is never assigned keeps the C# default: null for
    /// strings, 0 for numbers, false for flags and null for FTPFirstDeliveryDate.
    /// </summary>
    public class SettingsDefault
    {
        public string Settinaaag { get; set; }
        public string UwpIp { get; set; }
        public string Setting { get; set; }
        /// <summary>
        /// The recent-file list is ten separate slots, RecentFile1 to RecentFile5 here and
        /// RecentFile6 to RecentFile10 further down, so whoever writes them must shift entries when
        /// a file is added.
        /// </summary>
        public string RecentFile1 { get; set; }
        public string RecentFile2 { get; set; }
        public string RecentFile3 { get; set; }
        public string RecentFile4 { get; set; }

        public string RecentFile5 { get; set; }
        public string DocumentSystem { get; set; }
        /// <summary>
        /// One string per device kind in the Tag group; TagCARPARK, declared further down, follows
        /// the same naming pattern.
        /// </summary>
        public string TagMASTERGENERATOR { get; set; }
        public string TagDIMMER { get; set; }
        public string TagHUMSENSOR { get; set; }
        public string TagINPUTMODULE { get; set; }
        public string TagIOMODULE { get; set; }
        public string TagANALOGUEINPUT { get; set; }
        public string TagKEYPAD { get; set; }
        public string TagLUXSENSOR { get; set; }
        public string TagANALOGUEOUTPUT { get; set; }
        public string TagPIR { get; set; }
        public string TagRELAYMODULE { get; set; }
        public string TagROLLERBLINDMODULE { get; set; }
        public string TagSMOKESENSOR { get; set; }
        public string TagSWITCH { get; set; }
        public string TagTEMPDISPLAY { get; set; }
        public string TagTEMPSENSOR { get; set; }
        public string TagTRIACMODULE { get; set; }
        public string TagWATERSENSOR { get; set; }
        public string TagWINDSENSOR { get; set; }
        public string TagWIRELESSBASE { get; set; }


        /// <summary>
        /// DimmerDMDTimer, TemperatureScale and SelectedLanguage are bare ints; which values are
        /// valid is decided by their readers, not here.
        /// </summary>
        public int DimmerDMDTimer { get; set; }
        public string CurrentProjectName { get; set; }
        public int TemperatureScale { get; set; }
        public bool InternetDataTimeUpdateEnable { get; set; }
        /// <summary>
        /// Customer contact fields are free text with no format checks, so empty or malformed
        /// entries are stored unchanged.
        /// </summary>
        public string CustomerName { get; set; }
        public string CustomerAddress { get; set; }
        public string CustomerCity { get; set; }
        public string CustomerContactPerson { get; set; }
        public string CustomerCountry { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerOrderInformation { get; set; }
        public string CustomerPhone { get; set; }
        public string CustomerPostal { get; set; }
        public string CustomerWebPage { get; set; }
        public string CustomerNotes { get; set; }
        public int ShutdownRestoreInterval { get; set; }
        /// <summary>
        /// ModbusId and PortTCP are unchecked ints, so values outside the ranges a Modbus unit ID
        /// or a TCP port allows are stored unchanged.
        /// </summary>
        public int ModbusId { get; set; }
        public bool IsModbusTcpIpEnabled { get; set; }
        public int PortTCP { get; set; }
        public int ScheduleTime { get; set; }
        public bool IsModemEnabled { get; set; }


        /// <summary>
        /// Mail sender and SMTP server settings, all kept as strings, including the SMTP user name
        /// and password.
        /// </summary>
        public string SenderAddress { get; set; }
        public string SenderName { get; set; }
        public string ServerSMTP { get; set; }
        public string UsernameServerSMTP { get; set; }
        public string PasswordServerSMTP { get; set; }
        public string MailSubject { get; set; }
        public bool DefaultDisableLiveAnimations { get; set; }
        /// <summary>
        /// The modem is described both by this int and by the ModemType string declared further
        /// down; nothing here ties the two together.
        /// </summary>
        public int ModemActivationType { get; set; }
        public string PPPModemAPN { get; set; }
        public string PPPModemConnectionNumber { get; set; }
        public string PPPModemUsername { get; set; }
        public string PPPModemPassword { get; set; }
        public bool IsBACnetServerForThisSbWebEnabled { get; set; }
        public int SBWebIdentifier { get; set; }
        /// <summary>
        /// Starting instance numbers per BACnet object kind; MultistateOutputStart through
        /// AnalogueValueStart further down extend the same series, and none are checked for
        /// overlap.
        /// </summary>
        public int BinaryInputInstanceStart { get; set; }
        public int BinaryOutputInstanceStart { get; set; }
        public int AnalogInputInstanceStart { get; set; }
        public int AnalogOutputInstanceStart { get; set; }
        public bool WiredDownload { get; set; }
        public bool WirelessDownload { get; set; }
        public bool ForceProgrammingDownload { get; set; }
        /// <summary>
        /// Nullable, so that having no first delivery date can be represented; delivery time and
        /// upload interval are separate hour and minute ints, for example 1 and 30, and nothing
        /// here limits the minutes to 0–59.
        /// </summary>
        public DateTime? FTPFirstDeliveryDate { get; set; }
        public bool FTPIsFtpServiceEnabled { get; set; }
        public bool FTPCSVFile { get; set; }
        public bool FTPXMLFile { get; set; }
        public string FTPServerAddress { get; set; }
        public string FTPRemoteDirectory { get; set; }
        public string FTPServerUser { get; set; }
        public string FTPServerPassword { get; set; }
        public string FTPClientUser { get; set; }
        public string FTPClientPassword { get; set; }
        public int FTPUploadTimeIntervalhh { get; set; }
        public int FTPUploadTimeIntervalmm { get; set; }
        public int FTPFirstDeliveryTimehh { get; set; }
        public int FTPFirstDeliveryTimemm { get; set; }
        public bool FTPEventFile { get; set; }
        public bool FTPDataFile { get; set; }
        public bool FTPDeviceNameFirst { get; set; }
        public bool FTPTimeStampFirst { get; set; }
        public int SelectedLanguage { get; set; }
        public bool IsDataModbusInvertedEnabled { get; set; }
        public int NumberOfSh1dupft { get; set; }

        public string RecentFile6 { get; set; }

        public string RecentFile7 { get; set; }

        public string RecentFile8 { get; set; }

        public string RecentFile9 { get; set; }

        public string RecentFile10 { get; set; }

        public bool IsModbusRTUEnabled { get; set; }

        public bool IsDataModbusRTUInvertedEnabled { get; set; }

        /// <summary>
        /// Serial settings for the RTU link: the baud rate is an int, and parity and stop bits are
        /// independent flags, so nothing here stops two parity flags, or both stop-bit flags, from
        /// being true together.
        /// </summary>
        public int BoudRate { get; set; }

        public bool NoParity { get; set; }

        public bool ParityEven { get; set; }

        public bool ParityOdd { get; set; }

        public bool StopBit1 { get; set; }

        public bool StopBit2 { get; set; }

        public bool FTPSendFullReport { get; set; }

        public int MultistateOutputStart { get; set; }

        public int MultistateInputStart { get; set; }

        public int BitStringValueStart { get; set; }

        public int BitStringInputStart { get; set; }

        public int AnalogueValueStart { get; set; }

        public int AutorefreshAnalogueOut { get; set; }
        public bool UseAnalogueValueInsteadAnalogueInput { get; set; }

        /// <summary>
        /// Up to three BBMD address and subnet-mask pairs, kept as strings with no IP parsing;
        /// EnableBBMD is a separate switch, so addresses may be set while it is off.
        /// </summary>
        public bool EnableBBMD { get; set; }
        public string IpAddBBMD { get; set; }
        public string IpAddBBMD2 { get; set; }
        public string DeviceComunicationControlPassword { get; set; }

        public string IpAddBBMD3 { get; set; }
        public string SubnetMaskAddBBMD { get; set; }
        public string SubnetMaskAddBBMD2 { get; set; }
        public string SubnetMaskAddBBMD3 { get; set; }

        public bool EnableCompatibilityMode { get; set; }
        public bool IsModuleDefaultEnabledInModbus { get; set; }
        public bool IsFunctionDefaultEnabledInModbus { get; set; }
        public int DelayTimeForSH2RE16A4 { get; set; }

        public string ModemType { get; set; }

        public int ModemPeriodicReset { get; set; }

        public bool ModemPingReset { get; set; }

        public string TagCARPARK { get; set; }

        /// <summary>
        /// CO2 calibration is an on/off flag, a period in days and a minimum ppm level, with
        /// Co2CalibrationMinSamples at the end of the class; none of them are range-checked.
        /// </summary>
        public bool Co2CalibrationEnable { get; set; }

        public int Co2CalibrationDaysPeriod { get; set; }

        public int Co2CalibrationPpmMinLevel { get; set; }

        /// <summary>
        /// Thirty separate ints in three numbered series of ten; nothing here clamps them to 0–255
        /// or groups them into colour objects.
        /// </summary>
        public int ColorRed1 { get; set; }
        public int ColorRed2 { get; set; }
        public int ColorRed3 { get; set; }
        public int ColorRed4 { get; set; }
        public int ColorRed5 { get; set; }
        public int ColorRed6 { get; set; }
        public int ColorRed7 { get; set; }
        public int ColorRed8 { get; set; }
        public int ColorRed9 { get; set; }
        public int ColorRed10 { get; set; }
        public int ColorGreen1 { get; set; }
        public int ColorGreen2 { get; set; }
        public int ColorGreen3 { get; set; }
        public int ColorGreen4 { get; set; }
        public int ColorGreen5 { get; set; }
        public int ColorGreen6 { get; set; }
        public int ColorGreen7 { get; set; }
        public int ColorGreen8 { get; set; }
        public int ColorGreen9 { get; set; }
        public int ColorGreen10 { get; set; }
        public int ColorBlue1 { get; set; }
        public int ColorBlue2 { get; set; }
        public int ColorBlue3 { get; set; }
        public int ColorBlue4 { get; set; }
        public int ColorBlue5 { get; set; }
        public int ColorBlue6 { get; set; }
        public int ColorBlue7 { get; set; }
        public int ColorBlue8 { get; set; }
        public int ColorBlue9 { get; set; }
        public int ColorBlue10 { get; set; }
        /// <summary>
        /// The window state is a string, while size and position are doubles, so a stored value
        /// that lies outside any screen is kept as it is.
        /// </summary>
        public string wWindowState { get; set; }
        public double wHeight { get; set; }
        public double wWidth { get; set; }
        public double wLocationX { get; set; }
        public double wLocationY { get; set; }

        public bool EnableCompileVersioning { get; set; }

        /// <summary>
        /// The Sofia-prefixed settings start here; SofiaSslCertificate is an int rather than a
        /// path, and the timeout and interval ints carry no stated unit.
        /// </summary>
        public bool IsEnabledSofiaProtocol { get; set; }

        public string SofiaCupsNumber { get; set; }

        public string SofiaSx2WebSerialNumber { get; set; }

        public string SofiaSx2WebMacAddress { get; set; }

        public string SofiaServerUrl { get; set; }

        public int SofiaSslCertificate { get; set; }
        public bool IsSofiaCestTimeFormat { get; set; }
        public int SofiaSendTimeout { get; set; }
        public int SofiaBulkTimeout { get; set; }
        public int SofiaBulkInterval { get; set; }
        public int SofiaLibraryLockInterval { get; set; }
        public int Co2CalibrationMinSamples { get; set; }
    }
}
