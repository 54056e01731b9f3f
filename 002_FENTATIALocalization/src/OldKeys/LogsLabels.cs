using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys
{
    public static class LogsLabels
    {
        public class Key : BaseKey
        {
            /// <summary>
            /// Uses the same constructor shape as the other key classes. oldResxKey stays null for
            /// every field here, because each one is created from a bare string with no second
            /// argument.
            /// </summary>
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
            {
            }

            /// <summary>
            /// No validation happens here: the string, null included, goes unchanged to the
            /// constructor. Each use creates a new Key object, so two fields holding the same
            /// literal would still be separate instances.
            /// </summary>
            public static implicit operator LogsLabels.Key(string key)
            {
                return new LogsLabels.Key(key);
            }
        }
        public class AllKey : AllKeysBase
        {
            /// <summary>
            /// The false argument is interpreted by AllKeysBase, and this class adds nothing beyond
            /// passing it.
            /// </summary>
            public AllKey() : base(false) { }
        }
        /// <summary>
        /// Each string literal in this class matches its field name exactly, including irregular
        /// spellings such as LLpModuleErorr and Duplicate_Uid. Editing a literal changes what
        /// BaseKey receives, while code that refers to the field still compiles unchanged, so such
        /// an edit raises no compiler error.
        /// </summary>
        public static readonly Key InstallationUpdateInfo = "InstallationUpdateInfo";
        public static readonly Key InstallationInsertInfo = "InstallationInsertInfo";
        /// <summary>
        /// The Scc-prefixed keys sit together here. Field position carries no meaning, so these
        /// lines can be reordered freely, as long as every Key field stays above AllKeys.
        /// </summary>
        public static readonly Key SccCheckVersionFile = "SccCheckVersionFile";
        public static readonly Key SccCheckHashFile = "SccCheckHashFile";
        public static readonly Key SccParsingFailed = "SccParsingFailed";
        public static readonly Key SccFillBuffersFailed = "SccFillBuffersFailed";
        public static readonly Key SccImportSignalsDoepke = "SccImportSignalsDoepke";
        public static readonly Key SccImportSignalNotValid = "SccImportSignalNotValid";
        public static readonly Key SccImportSignalNotMappable = "SccImportSignalNotMappable";
        public static readonly Key SccImportSignalCreate = "SccImportSignalCreate";
        public static readonly Key SccCreateSubmaster = "SccCreateSubmaster";
        public static readonly Key SccCreateModule = "SccCreateModule";
        public static readonly Key SccImportCreateSubmaster = "SccImportCreateSubmaster";
        public static readonly Key SccImportCreateModule = "SccImportCreateModule";
        public static readonly Key SccImportCreateModuleNotValid = "SccImportCreateModuleNotValid";
        public static readonly Key SccNoAvailableNetwork = "SccNoAvailableNetwork";
        public static readonly Key SccImportLocationToRoot = "SccImportLocationToRoot";
        public static readonly Key SccImportModuleToRoot = "SccImportModuleToRoot";
        public static readonly Key SccImportSignalToModule = "SccImportSignalToModule";
        public static readonly Key SccImportModuleNotFound = "SccImportModuleNotFound";
        public static readonly Key SccImportSignalNotCreate = "SccImportSignalNotCreate";
        public static readonly Key SccImportModuleFromResume = "SccImportModuleFromResume";
        public static readonly Key SccImportLocationFromResume = "SccImportLocationFromResume";
        public static readonly Key SccImportSubMastFromResume = "SccImportSubMastFromResume";
        /// <summary>
        /// From here the SccImport keys come in Start/End pairs: FileSelection, FileParsing,
        /// FillBuffers, SearchInstallation, UserSelection and SccUpdateInstallation. Declaration
        /// order does not decide the pairing, since FileParsingEnd is declared before
        /// FileParsingStart.
        /// </summary>
        public static readonly Key SccImportFileSelectionStart = "SccImportFileSelectionStart";
        public static readonly Key SccImportFileSelectionEnd = "SccImportFileSelectionEnd";
        public static readonly Key SccImportFileParsingEnd = "SccImportFileParsingEnd";
        public static readonly Key SccImportFileParsingStart = "SccImportFileParsingStart";
        public static readonly Key SccImportFillBuffersStart = "SccImportFillBuffersStart";
        public static readonly Key SccImportFillBuffersEnd = "SccImportFillBuffersEnd";
        public static readonly Key SccImportSearchInstallationStart = "SccImportSearchInstallationStart";
        public static readonly Key SccImportSearchInstallationEnd = "SccImportSearchInstallationEnd";
        public static readonly Key SccImportUserSelectionStart = "SccImportUserSelectionStart";
        public static readonly Key SccImportUserSelectionEnd = "SccImportUserSelectionEnd";
        public static readonly Key SccImportSccUpdateInstallationStart = "SccImportSccUpdateInstallationStart";
        public static readonly Key SccImportSccUpdateInstallationEnd = "SccImportSccUpdateInstallationEnd";
        /// <summary>
        /// The DownloadError keys are spread through the class rather than kept in one block. More
        /// of them appear beside the LLp keys and as DownloadErrorHasIdDuplicated, so finding them
        /// all takes a search by prefix.
        /// </summary>
        public static readonly Key DownloadErrorSinZero = "DownloadErrorSinZero";
        public static readonly Key DuplicateSinAddress = "DuplicateSinAddress";
        public static readonly Key DownloadErrorFunctionIsNotCompleted = "DownloadErrorFunctionIsNotCompleted";
        public static readonly Key DownloadErrorModuleDuplineChannelNotAssigned = "DownloadErrorModuleDuplineChannelNotAssigned";
        public static readonly Key UploadRestoreError = "UploadRestoreError";
        public static readonly Key UploadExtensionError = "UploadExtensionError";
        public static readonly Key FirmwareInfo = "FirmwareInfo";
        /// <summary>
        /// ModbusManagementDoubleId, DuplicateModbusId, DuplicateEnergyModbusId and
        /// ModuleModbusRtuDuplicate are four separate fields with four separate literals. Changing
        /// one of them leaves the others untouched.
        /// </summary>
        public static readonly Key ModbusManagementDoubleId = "ModbusManagementDoubleId";
        public static readonly Key ParameterManagerParameterDup = "ParameterManagerParameterDup";
        public static readonly Key ParameterManagerAddStateDup = "ParameterManagerAddStateDup";
        public static readonly Key UidRepositoryIdDuplicate = "UidRepositoryIdDuplicate";
        /// <summary>
        /// InstallationIdDup and InstallationInsertIdDup, declared further down, are distinct
        /// fields with distinct strings, not aliases of one another.
        /// </summary>
        public static readonly Key InstallationIdDup = "InstallationIdDup";
        public static readonly Key InstallationElementNull = "InstallationElementNull";
        public static readonly Key InstallationElementAlready = "InstallationElementAlready";
        /// <summary>
        /// The seven RouteManager keys form one contiguous block. Like every field here, each is an
        /// independent Key built from its own literal.
        /// </summary>
        public static readonly Key RouteManagerNoUpdate = "RouteManagerNoUpdate";
        public static readonly Key RouteManagerNoDelete = "RouteManagerNoDelete";
        public static readonly Key RouteManagerNoParent = "RouteManagerNoParent";
        public static readonly Key RouteManagerAddRoot = "RouteManagerAddRoot";
        public static readonly Key RouteManagerNoRoot = "RouteManagerNoRoot";
        public static readonly Key RouteManagerNodeAlreadyPresent = "RouteManagerNodeAlreadyPresent";
        public static readonly Key RouteManagerGetRoot = "RouteManagerGetRoot";
        public static readonly Key SubmasterAnalogVariablesTableNoSpace = "SubmasterAnalogVariablesTableNoSpace";
        public static readonly Key SubmasterAnalogVariablesTableAddElement = "SubmasterAnalogVariablesTableAddElement";
        public static readonly Key InstallationInsertIdDup = "InstallationInsertIdDup";
        public static readonly Key NoMoreDaliAddressAvailables = "NoMoreDaliAddressAvailables";
        public static readonly Key DownloadWarnToolVersion = "DownloadWarnToolVersion";
        public static readonly Key ExportDriverChooseFile = "ExportDriverChooseFile";
        public static readonly Key ExportDriverExporting = "ExportDriverExporting";
        public static readonly Key ExportDriverSaveFile = "ExportDriverSaveFile";
        /// <summary>
        /// BacnetManagerUnableToConvertObject sits between ExportDriverSaveFile and
        /// ExportDriverExported. As a result the four ExportDriver keys are not contiguous.
        /// </summary>
        public static readonly Key BacnetManagerUnableToConvertObject = "BacnetManagerUnableToConvertObject";
        public static readonly Key ExportDriverExported = "ExportDriverExported";
        public static readonly Key NotAllConsumedModeMaybeApply = "NotAllConsumedModeMaybeApply";
        /// <summary>
        /// The four DiscoveryManager keys are contiguous. Note that the literal keeps the spelling
        /// NetCardNotSetted exactly as the field name does.
        /// </summary>
        public static readonly Key DiscoveryManagerNetCardNotSetted = "DiscoveryManagerNetCardNotSetted";
        public static readonly Key DiscoveryManagerNoDevicesFound = "DiscoveryManagerNoDevicesFound";
        public static readonly Key DiscoveryManagerCompleted = "DiscoveryManagerCompleted";
        public static readonly Key DiscoveryManagerDeviceIncorrect = "DiscoveryManagerDeviceIncorrect";
        public static readonly Key CircularRecurrenzeError = "CircularRecurrenzeError";
        public static readonly Key ConsumedSignalNotCorrectInThisFunction = "ConsumedSignalNotCorrectInThisFunction";
        public static readonly Key DuplicateModbusId = "DuplicateModbusId";
        public static readonly Key NetworkFull = "NetworkFull";
        public static readonly Key RequestedNetworkNotFound = "RequestedNetworkNotFound";
        public static readonly Key NoMoreGroupAvailable = "NoMoreGroupAvailable";
        public static readonly Key ImportManagerModbusUnableToFindDriver = "ImportManagerModbusUnableToFindDriver";
        public static readonly Key CarParkLocatorError = "CarParkLocatorError";
        public static readonly Key DuplicateConverter = "DuplicateConverter";
        public static readonly Key SubMasterCom1NotAllowed = "SubMasterCom1NotAllowed";
        public static readonly Key ModuleModbusRtuDuplicate = "ModuleModbusRtuDuplicate";
        public static readonly Key ModuleModbusTcpIpWithoutIp = "ModuleModbusTcpIpWithoutIp";
        public static readonly Key ModuleModbusTcpIpDuplicate = "ModuleModbusTcpIpDuplicate";
        public static readonly Key ModuleModbusTcpIpConverterConflict = "ModuleModbusTcpIpConverterConflict";
        public static readonly Key GenericError = "GenericError";
        public static readonly Key DuplicateEnergyModbusId = "DuplicateEnergyModbusId";
        /// <summary>
        /// The Dct-prefixed keys also appear in more than one place: DctConfigurationFailed and the
        /// DriverDctManager keys come further down.
        /// </summary>
        public static readonly Key DctServiceUnavailable = "DctServiceUnavailable";
        public static readonly Key DctInstrumentUnconfigured = "DctInstrumentUnconfigured";
        public static readonly Key FileDoesntExist = "FileDoesntExist";
        public static readonly Key FileIsInTheSameDirectory = "FileIsInTheSameDirectory";
        public static readonly Key ConsumedOutputSignalUsedMoreTimes = "ConsumedOutputSignalUsedMoreTimes";
        public static readonly Key DctConfigurationFailed = "DctConfigurationFailed";
        public static readonly Key FactoryModuleDriverNotExist = "FactoryModuleDriverNotExist";
        public static readonly Key DriverDctManagerDriverAlreadyExist = "DriverDctManagerDriverAlreadyExist";
        public static readonly Key SofiaBulkIntervalGreaterThanDatabaseLogging = "SofiaBulkIntervalGreaterThanDatabaseLogging";
        /// <summary>
        /// LLpModuleErorr and the two DownloadErrorHasLLp keys below it share the LLp spelling.
        /// Each literal is passed to BaseKey exactly as written, so its casing must be kept.
        /// </summary>
        public static readonly Key LLpModuleErorr = "LLpModuleErorr";
        public static readonly Key DownloadErrorHasLLpZero = "DownloadErrorHasLLpZero";
        public static readonly Key DownloadErrorHasLLpDuplicated = "DownloadErrorHasLLpDuplicated";
        public static readonly Key LoadConfigurationError = "LoadConfigurationError";
        public static readonly Key LoadConfigurationFileNotFound = "LoadConfigurationFileNotFound";
        public static readonly Key DriverDctManagerNotParsed = "DriverDctManagerNotParsed";
        public static readonly Key DownloadErrorHasIdDuplicated = "DownloadErrorHasIdDuplicated";

        /// <summary>
        /// The blank line above is only layout. These fields belong to the same class and are
        /// initialized in the same top-to-bottom sequence as the ones before them.
        /// </summary>
        public static readonly Key ReportManagerScheduleWithoutAccount = "ReportManagerScheduleWithoutAccount";
        /// <summary>
        /// UploadReportInforgalroTiarror and DownloadReportInforgalroTiarror are kept exactly as
        /// spelled, in both the field name and the literal.
        /// </summary>
        public static readonly Key UploadReportInforgalroTiarror = "UploadReportInforgalroTiarror";
        public static readonly Key DownloadReportInforgalroTiarror = "DownloadReportInforgalroTiarror";
        /// <summary>
        /// The ReportManager keys are interleaved with DuplicateIpOrMac, so they too are not one
        /// contiguous block.
        /// </summary>
        public static readonly Key ReportManagerNotConnected = "ReportManagerNotConnected";
        public static readonly Key ReportManagerConnectionError = "ReportManagerConnectionError";
        public static readonly Key ReportManagerDisconnected = "ReportManagerDisconnected";
        public static readonly Key DuplicateIpOrMac = "DuplicateIpOrMac";
        public static readonly Key ReportManagerAccountsWithoutServerAddress = "ReportManagerAccountsWithoutServerAddress";
        public static readonly Key ReportManagerAccountsWithoutSenderTo = "ReportManagerAccountsWithoutSenderTo";
        public static readonly Key ActiveIntegratedCpyWithMultiConfiguration = "ActiveIntegratedCpyWithMultiConfiguration";
        /// <summary>
        /// Duplicate_Uid is the only field in this class whose name contains an underscore, and its
        /// literal keeps it. It is a separate key from UidRepositoryIdDuplicate.
        /// </summary>
        public static readonly Key Duplicate_Uid = "Duplicate_Uid";
        /// <summary>
        /// This must remain the final field. Initializers run top to bottom, so any Key placed
        /// after this line would still be null when AllKey's constructor runs.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();
    }
}
