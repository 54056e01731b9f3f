/*
 * Declares the static Key constants for another localization group, laid out like the other
 * OldKeys classes: readonly fields whose constructor text equals the field name, then AllKeys,
 * then the nested Key and AllKey types. The text, not the field name, reaches BaseKey. Renaming a
 * field keeps the key text, while editing the literal changes it.
 */
using FENTATIA.Localization.Keys;
namespace FENTATIA.Localization.OldKeys
{
    public static class MainWindowsLabels
    {
        public static readonly Key Connected = new Key("Connected");
        /// <summary>
        /// Some keys carry a Btn prefix and others do not; the prefix is part of the key text, so
        /// Btn-prefixed and plain entries are distinct keys.
        /// </summary>
        public static readonly Key BtnClose = new Key("BtnClose");
        public static readonly Key BtnNew = new Key("BtnNew");
        public static readonly Key BtnPrint = new Key("BtnPrint");
        public static readonly Key AssociateLocation = new Key("AssociateLocation");
        public static readonly Key BtnEnableWebServerFx = new Key("BtnEnableWebServerFx");
        public static readonly Key BtnDisableWebServerFx = new Key("BtnDisableWebServerFx");
        /// <summary>
        /// Four keys cross Com1 and Com2 with ModbusMaster and ModbusSlave, each combination its
        /// own literal, so another number after Com means two more fields.
        /// </summary>
        public static readonly Key BtnCom1ModbusMaster = new Key("BtnCom1ModbusMaster");
        public static readonly Key BtnCom2ModbusMaster = new Key("BtnCom2ModbusMaster");
        public static readonly Key BtnCom1ModbusSlave = new Key("BtnCom1ModbusSlave");
        public static readonly Key BtnCom2ModbusSlave = new Key("BtnCom2ModbusSlave");
        public static readonly Key BtnParameterAccessPolicies = new Key("BtnParameterAccessPolicies");
        public static readonly Key BtnTimer = new Key("BtnTimer");
        public static readonly Key BtnWindSpeed = new Key("BtnWindSpeed");
        public static readonly Key BtnHumidityLevel = new Key("BtnHumidityLevel");
        public static readonly Key BtnLightLevel = new Key("BtnLightLevel");
        public static readonly Key ViewFunctionDSPanelAdvanced = new Key("ViewFunctionDSPanelAdvanced");
        public static readonly Key BtnDebugFilter = new Key("BtnDebugFilter");
        public static readonly Key Parameters = new Key("Parameters");
        public static readonly Key IPSetup = new Key("IPSetup");
        public static readonly Key BtnRollerblindNoTilt = new Key("BtnRollerblindNoTilt");
        public static readonly Key SaveDatabase = new Key("SaveDatabase");
        /// <summary>
        /// The SaveDatabase family puts the format in the text as a suffix: CSV, XLSX and, further
        /// down, XML. The History and Events variants each need one field per format.
        /// </summary>
        public static readonly Key SaveDatabaseCSV = new Key("SaveDatabaseCSV");
        public static readonly Key SaveDatabaseXLSX = new Key("SaveDatabaseXLSX");
        /// <summary>
        /// These two texts end in a lowercase xlsx or csv, while the SaveDatabase keys use
        /// uppercase suffixes; the text is used as written.
        /// </summary>
        public static readonly Key ChoseDirectoryToSaveTheDBFilesxlsx = new Key("ChoseDirectoryToSaveTheDBFilesxlsx");
        public static readonly Key ChoseDirectoryToSaveTheDBFilescsv = new Key("ChoseDirectoryToSaveTheDBFilescsv");
        public static readonly Key SaveDatabaseHistoryCSV = new Key("SaveDatabaseHistoryCSV");
        public static readonly Key SaveDatabaseEventsXLSX = new Key("SaveDatabaseEventsXLSX");
        public static readonly Key SaveDatabaseHistoryXLSX = new Key("SaveDatabaseHistoryXLSX");
        public static readonly Key SaveDatabaseEventsCSV = new Key("SaveDatabaseEventsCSV");
        public static readonly Key EraseDatabase = new Key("EraseDatabase");
        public static readonly Key EraseLogDatabase = new Key("EraseLogDatabase");
        public static readonly Key Create = new Key("Create");
        public static readonly Key RicreateModbusMap = new Key("RicreateModbusMap");
        public static readonly Key GenerateParameters = new Key("GenerateParameters");
        public static readonly Key BtnSendToControllerAdvanced = new Key("BtnSendToControllerAdvanced");
        public static readonly Key SaveDatabaseEventsXML = new Key("SaveDatabaseEventsXML");
        public static readonly Key SaveDatabaseHistoryXML = new Key("SaveDatabaseHistoryXML");
        public static readonly Key ForceProgrammingDownload = new Key("ForceProgrammingDownload");
        public static readonly Key WirelessDownload = new Key("WirelessDownload");
        public static readonly Key WiredDownload = new Key("WiredDownload");
        public static readonly Key SystemSettings = new Key("SystemSettings");
        /// <summary>
        /// Locked and Uncked states come in plain and ByPassword forms, four fields in all, each
        /// with its own text.
        /// </summary>
        public static readonly Key ControllerLocked = new Key("ControllerLocked");
        public static readonly Key ControllerLockedByPassword = new Key("ControllerLockedByPassword");
        public static readonly Key ControllerUncked = new Key("ControllerUncked");
        public static readonly Key ControllerUnckedByPassword = new Key("ControllerUnckedByPassword");
        public static readonly Key BtnSaveAsNewCfg = new Key("BtnSaveAsNewCfg");
        public static readonly Key ItIsNecessaryToSearchForModulesProceed = new Key("ItIsNecessaryToSearchForModulesProceed");
        public static readonly Key FastWiredDownload = new Key("FastWiredDownload");
        public static readonly Key UpdateConfigurationTool = new Key("UpdateConfigurationTool");
        public static readonly Key Warning = new Key("Warning");
        public static readonly Key IsNecessaryReCompileTheProject = new Key("IsNecessaryReCompileTheProject");
        public static readonly Key DiscoveryDeviceModbus = new Key("DiscoveryDeviceModbus");
        public static readonly Key ControllerBusy = new Key("ControllerBusy");
        public static readonly Key ManageConfigurations = new Key("ManageConfigurations");
        public static readonly Key BtnResetCurrentSubProject = new Key("BtnResetCurrentSubProject");
        public static readonly Key AddConfiguration = new Key("AddConfiguration");
        public static readonly Key NewProject = new Key("NewProject");
        public static readonly Key TemplateManager = new Key("TemplateManager");
        public static readonly Key Manager = new Key("Manager");
        public static readonly Key SubmasterDiagnostic = new Key("SubmasterDiagnostic");
        public static readonly Key GroupLight = new Key("GroupLight");
        
        /// <summary>
        /// Initialized after the key fields in C# textual order, so they are assigned before AllKey
        /// is constructed.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();
        public class Key : BaseKey
        {
            /// <summary>
            /// None of the fields above supplies the optional oldResxKey, so each one reaches
            /// BaseKey with null as its second argument.
            /// </summary>
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
            
            /// <summary>
            /// The qualified name MainWindowsLabels.Key refers to the same nested type as the bare
            /// Key used for the fields in this file.
            /// </summary>
            public static implicit operator MainWindowsLabels.Key(string key) => new MainWindowsLabels.Key(key);
        }
        public class AllKey : AllKeysBase
        {
            /// <summary>
            /// Passes the same false argument to AllKeysBase as the other OldKeys classes.
            /// </summary>
            public AllKey() : base(false) { }
        }
    }
}
