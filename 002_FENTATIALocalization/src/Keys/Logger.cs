/*
 * Collects localization keys for logger messages in four nested classes: Generic, SmartLight, Lora
 * and Errors. Each field is a static readonly Key whose string literal equals its field name. This
 * includes the lowerCamel lgrErr names in Errors, which keep their prefix in the string. No
 * initializer reads another field, so the order of the fields has no effect on their values.
 */
using System.Net.NetworkInformation;
using System.Xml.Schema;
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

public static class Logger
{
    /// <summary>
    /// Inside Logger, a bare Generic means this nested class, which hides the top-level Generic
    /// there. Code outside Logger must write Logger.Generic to reach it.
    /// </summary>
    public static class Generic
    {
        /// <summary>
        /// The field name and the string are spelled identically here, as they are everywhere in
        /// this file.
        /// </summary>
        public static readonly Key UnknowTemdisProperty = "UnknowTemdisProperty";
    }

    /// <summary>
    /// SmartLight has one key for the all-outputs case and one each for zone 1 and zone 2. Another
    /// zone would need its own hand-written field.
    /// </summary>
    public static class SmartLight
    {
        public static readonly Key NoAnyOutputSignals = "NoAnyOutputSignals";
        public static readonly Key NoAnyZone1OutputSignals = "NoAnyZone1OutputSignals";
        public static readonly Key NoAnyZone2OutputSignals = "NoAnyZone2OutputSignals";
        public static readonly Key NoAnyGlassDimmerInterfaceHasBeenLinked = "NoAnyGlassDimmerInterfaceHasBeenLinked";
    }

    /// <summary>
    /// Lora keys split into Uwpm and Uwpa names. The Uwpa entries cover duplication, data-rate,
    /// maximum-count and region cases, and the last entry covers a Uwpm region case.
    /// </summary>
    public static class Lora
    {
        public static readonly Key NoAnyUwpmModules = "NoAnyUwpmModules";
        public static readonly Key NoAnyUwpaModules = "NoAnyUwpaModules";
        public static readonly Key NoAnyUwpaCompatibleModules = "NoAnyUwpaCompatibleModules";
        public static readonly Key UwpaApbModeDevAddIsDuplicated = "UwpaApbModeDevAddIsDuplicated";
        public static readonly Key UwpaDataRatesNotCompatible = "UwpaDataRatesNotCompatible";
        public static readonly Key UwpaMaxNumberIsReached = "UwpaMaxNumberIsReached";
        public static readonly Key UwpaRegionNotCompatible = "UwpaRegionNotCompatible";
        public static readonly Key UwpmNorthAmericaRegionCanNotBeUsed = "UwpmNorthAmericaRegionCanNotBeUsed";
    }

    /// <summary>
    /// Errors fields use lowerCamel names with an lgrErr prefix, unlike the PascalCase fields in
    /// the other classes.
    /// </summary>
    public static class Errors
    {
        public static readonly Key lgrErrAnd = "lgrErrAnd";
        public static readonly Key lgrErrError = "lgrErrError";
        public static readonly Key lgrErrLocalization = "lgrErrLocalization";
        public static readonly Key lgrErrBacnetMap = "lgrErrBacnetMap";
        public static readonly Key lgrErrBacnetObj = "lgrErrBacnetObj";
        public static readonly Key lgrErrBacnetOver = "lgrErrBacnetOver";
        public static readonly Key lgrErrCtrlNotConnect = "lgrErrCtrlNotConnect";
        public static readonly Key lgrErrCtrlProblem = "lgrErrCtrlProblem";
        /// <summary>
        /// lgrErrConvOverTcp and lgrErrConvTcp form a pair, as lgrErrOverTpc and lgrErrTpc do
        /// further down. Each pair is two separate keys.
        /// </summary>
        public static readonly Key lgrErrConvOverTcp = "lgrErrConvOverTcp";
        public static readonly Key lgrErrConvTcp = "lgrErrConvTcp";
        public static readonly Key lgrErrCorruptedPrj = "lgrErrCorruptedPrj";
        public static readonly Key lgrErrDali2Gateway = "lgrErrDali2Gateway";
        /// <summary>
        /// The block from here through lgrErrDali8Commands is eight fields that share the
        /// lgrErrDali8 prefix.
        /// </summary>
        public static readonly Key lgrErrDali8Progress = "lgrErrDali8Progress";
        public static readonly Key lgrErrDali8Disconnect = "lgrErrDali8Disconnect";
        public static readonly Key lgrErrDali8Module = "lgrErrDali8Module";
        public static readonly Key lgrErrDali8Submaster = "lgrErrDali8Submaster";
        public static readonly Key lgrErrDali8Unknown = "lgrErrDali8Unknown";
        public static readonly Key lgrErrDali8Exit = "lgrErrDali8Exit";
        public static readonly Key lgrErrDali8Valid = "lgrErrDali8Valid";
        public static readonly Key lgrErrDali8Commands = "lgrErrDali8Commands";
        /// <summary>
        /// The two Delta keys differ only in their suffix, Message or FromStream.
        /// </summary>
        public static readonly Key lgrErrDeltaMessage = "lgrErrDeltaMessage";
        public static readonly Key lgrErrDeltaFromStream = "lgrErrDeltaFromStream";
        public static readonly Key lgrErrDefaultEmpty = "lgrErrDefaultEmpty";
        public static readonly Key lgrErrAuxiliary = "lgrErrAuxiliary";
        public static readonly Key lgrErrLiveValue = "lgrErrLiveValue";
        public static readonly Key lgrErrFileVersion = "lgrErrFileVersion";
        public static readonly Key lgrErrFirmware = "lgrErrFirmware";
        public static readonly Key lgrErrRelease = "lgrErrRelease";
        public static readonly Key lgrErrElements = "lgrErrElements";
        /// <summary>
        /// Three Read keys cover file version, release note and setting. They are followed by
        /// lgrErrSaveSetting, the write-side counterpart of lgrErrReadSetting.
        /// </summary>
        public static readonly Key lgrErrReadFileVersion = "lgrErrReadFileVersion";
        public static readonly Key lgrErrReadReleaseNote = "lgrErrReadReleaseNote";
        public static readonly Key lgrErrReadSetting = "lgrErrReadSetting";
        public static readonly Key lgrErrSaveSetting = "lgrErrSaveSetting";
        public static readonly Key lgrErrProcess = "lgrErrProcess";
        public static readonly Key lgrErrOverTpc = "lgrErrOverTpc";
        public static readonly Key lgrErrTpc = "lgrErrTpc";        
        /// <summary>
        /// lgrErrImportDriver and lgrErrDriverTables are separate keys for driver-related texts.
        /// </summary>
        public static readonly Key lgrErrImportDriver = "lgrErrImportDriver";
        public static readonly Key lgrErrDriverTables = "lgrErrDriverTables";
        /// <summary>
        /// lgrErrFileEmpty and lgrErrHostEmpty belong with lgrErrDefaultEmpty and lgrErrNtpEmpty,
        /// which sit elsewhere in the class. All four are distinct Empty keys.
        /// </summary>
        public static readonly Key lgrErrFileEmpty = "lgrErrFileEmpty";
        public static readonly Key lgrErrHostEmpty = "lgrErrHostEmpty";        
        public static readonly Key lgrErrFunctOption = "lgrErrFunctOption";
        public static readonly Key lgrErrInvalidPrj = "lgrErrInvalidPrj";
        public static readonly Key lgrErrInvalidOpenPrj = "lgrErrInvalidOpenPrj";
        public static readonly Key lgrErrMaxProblem = "lgrErrMaxProblem";
        /// <summary>
        /// The Modbus names are kept exactly as written, including lgrErrModbuseUnderMin. The
        /// string must match the field text for the pattern in this file to hold.
        /// </summary>
        public static readonly Key lgrErrModbusOverMax = "lgrErrModbusOverMax";
        public static readonly Key lgrErrModbuseUnderMin = "lgrErrModbuseUnderMin";
        public static readonly Key lgrErrModbusMap = "lgrErrModbusMap";
        /// <summary>
        /// lgrErrModuleLimitO and lgrErrModuleLimitC differ only in their last letter and are
        /// separate keys. The next three Module fields add Create, Found and Option.
        /// </summary>
        public static readonly Key lgrErrModuleLimitO = "lgrErrModuleLimitO";
        public static readonly Key lgrErrModuleLimitC = "lgrErrModuleLimitC";
        public static readonly Key lgrErrModuleCreate = "lgrErrModuleCreate";
        public static readonly Key lgrErrModuleFound = "lgrErrModuleFound";
        public static readonly Key lgrErrModuleOption = "lgrErrModuleOption";
        public static readonly Key lgrErrNetworkDisGat = "lgrErrNetworkDisGat";
        public static readonly Key lgrErrNtpEmpty = "lgrErrNtpEmpty";
        public static readonly Key lgrErrProcessCreator = "lgrErrProcessCreator";
        /// <summary>
        /// The signal keys run from here to lgrErrSignOption. They cover type uid, fast input and
        /// output, and the Linked, Bacnet, Modbus and Option variants.
        /// </summary>
        public static readonly Key lgrErrSignalTypeUid = "lgrErrSignalTypeUid";
        public static readonly Key lgrErrSignal = "lgrErrSignal";
        public static readonly Key lgrErrFastInput = "lgrErrFastInput";
        public static readonly Key lgrErrFastOutput = "lgrErrFastOutput";
        public static readonly Key lgrErrSignLinked = "lgrErrSignLinked";
        public static readonly Key lgrErrSignBacnet = "lgrErrSignBacnet";        
        public static readonly Key lgrErrSignModbus = "lgrErrSignModbus";
        public static readonly Key lgrErrSignOption = "lgrErrSignOption";
        public static readonly Key lgrErrStartDownload = "lgrErrStartDownload";
        public static readonly Key lgrErrTempZone = "lgrErrTempZone";
        /// <summary>
        /// The Test keys come in two sets of three for mail, modem and SMS. The second set adds an
        /// Err suffix, giving six separate fields.
        /// </summary>
        public static readonly Key lgrErrTestMail = "lgrErrTestMail";
        public static readonly Key lgrErrTestModem = "lgrErrTestModem";
        public static readonly Key lgrErrTestSms = "lgrErrTestSms";
        public static readonly Key lgrErrTestMailErr = "lgrErrTestMailErr";
        public static readonly Key lgrErrTestModemErr = "lgrErrTestModemErr";
        public static readonly Key lgrErrTestSmsErr = "lgrErrTestSmsErr";
        /// <summary>
        /// lgrErrConnectCmd and lgrErrLiveCmd share the Cmd suffix but are separate keys.
        /// </summary>
        public static readonly Key lgrErrConnectCmd = "lgrErrConnectCmd";
        public static readonly Key lgrErrLiveCmd = "lgrErrLiveCmd";
        public static readonly Key lgrErrTransFile = "lgrErrTransFile";
        public static readonly Key lgrErrFirmwareFile = "lgrErrFirmwareFile";
        /// <summary>
        /// lgrErrTaskToken ends the class. A new key can go anywhere in it, since no field depends
        /// on another.
        /// </summary>
        public static readonly Key lgrErrTaskToken = "lgrErrTaskToken";
    }
}
