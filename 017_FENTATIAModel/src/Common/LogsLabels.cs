/*
 * Lists the language-free selectors a log entry can carry in place of message text, covering Scc
 * import steps, download and upload errors, and manager and driver warnings. No member sets a
 * value, so each number is its zero-based position, from InstallationUpdateInfo at 0 to
 * Duplicate_Uid at 114.
 */
namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Enumeration list of valid selectors for cross referencing language free log code.
    /// </summary>
    public enum LogsLabels
    {
        /// <summary>
        /// This member is value 0, so default(LogsLabels) and any unassigned field of this type
        /// read as InstallationUpdateInfo.
        /// </summary>
        InstallationUpdateInfo,

        InstallationInsertInfo,

        SccCheckVersionFile,

        SccCheckHashFile,

        SccParsingFailed,

        SccFillBuffersFailed,

        SccImportSignalsDoepke,

        SccImportSignalNotValid,

        SccImportSignalNotMappable,

        SccImportSignalCreate,

        SccCreateSubmaster,

        SccCreateModule,

        SccImportCreateSubmaster,

        SccImportCreateModule,

        SccImportCreateModuleNotValid,

        SccNoAvailableNetwork,

        SccImportLocationToRoot,

        SccImportModuleToRoot,

        SccImportSignalToModule,

        SccImportModuleNotFound,

        SccImportSignalNotCreate,

        SccImportModuleFromResume,

        SccImportLocationFromResume,

        SccImportSubMastFromResume,

        /// <summary>
        /// Start and End members come in pairs around one import phase: SccImportFileSelectionStart
        /// is 24 and its End is 25.
        /// </summary>
        SccImportFileSelectionStart,

        SccImportFileSelectionEnd,

        /// <summary>
        /// In this pair the End member comes before the Start, so FileParsingEnd is 26 and
        /// FileParsingStart is 27, and numeric order does not follow phase order.
        /// </summary>
        SccImportFileParsingEnd,

        SccImportFileParsingStart,

        SccImportFillBuffersStart,

        SccImportFillBuffersEnd,

        SccImportSearchInstallationStart,

        SccImportSearchInstallationEnd,

        SccImportUserSelectionStart,

        SccImportUserSelectionEnd,

        SccImportSccUpdateInstallationStart,

        SccImportSccUpdateInstallationEnd,

        /// <summary>
        /// Download errors begin here at 36, and inserting a member anywhere above renumbers this
        /// one and every later member.
        /// </summary>
        DownloadErrorSinZero,

        DuplicateSinAddress,

        DownloadErrorFunctionIsNotCompleted,

        DownloadErrorModuleDuplineChannelNotAssigned,

        UploadRestoreError,

        UploadExtensionError,

        FirmwareInfo,

        ModbusManagementDoubleId,

        ParameterManagerParameterDup,

        ParameterManagerAddStateDup,

        UidRepositoryIdDuplicate,

        InstallationIdDup,

        InstallationElementNull,

        InstallationElementAlready,

        RouteManagerNoUpdate,

        RouteManagerNoDelete,

        RouteManagerNoParent,

        RouteManagerAddRoot,

        RouteManagerNoRoot,

        RouteManagerNodeAlreadyPresent,

        RouteManagerGetRoot,

        SubmasterAnalogVariablesTableNoSpace,

        SubmasterAnalogVariablesTableAddElement,

        InstallationInsertIdDup,

        NoMoreDaliAddressAvailables,

        DownloadWarnToolVersion,

        ExportDriverChooseFile,

        ExportDriverExporting,

        ExportDriverSaveFile,

        BacnetManagerUnableToConvertObject,

        ExportDriverExported,

        NotAllConsumedModeMaybeApply,

        DiscoveryManagerNetCardNotSetted,

        DiscoveryManagerNoDevicesFound,

        DiscoveryManagerCompleted,

        DiscoveryManagerDeviceIncorrect,

        CircularRecurrenzeError,

        ConsumedSignalNotCorrectInThisFunction,

        DuplicateModbusId,

        NetworkFull,

        RequestedNetworkNotFound,

        NoMoreGroupAvailable,

        ImportManagerModbusUnableToFindDriver,

        CarParkLocatorError,

        DuplicateConverter,

        SubMasterCom1NotAllowed,

        ModuleModbusRtuDuplicate,

        ModuleModbusTcpIpWithoutIp,

        ModuleModbusTcpIpDuplicate,

        ModuleModbusTcpIpConverterConflict,

        /// <summary>
        /// GenericError has the value 86, in the middle of the list, so it is not the default 0 and
        /// not the highest value.
        /// </summary>
        GenericError,

        DuplicateEnergyModbusId,

        DctServiceUnavailable,

        DctInstrumentUnconfigured,

        FileDoesntExist,

        FileIsInTheSameDirectory,

        ConsumedOutputSignalUsedMoreTimes,

        DctConfigurationFailed,

        FactoryModuleDriverNotExist,

        DriverDctManagerDriverAlreadyExist,

        SofiaBulkIntervalGreaterThanDatabaseLogging,

        LLpModuleErorr,

        DownloadErrorHasLLpZero,

        DownloadErrorHasLLpDuplicated,

        LoadConfigurationError,

        LoadConfigurationFileNotFound,

        DriverDctManagerNotParsed,

        DownloadErrorHasIdDuplicated,

        ReportManagerScheduleWithoutAccount,

        UploadReportInforgalroTiarror,

        DownloadReportInforgalroTiarror,

        ReportManagerNotConnected,

        ReportManagerConnectionError,

        ReportManagerDisconnected,

        DuplicateIpOrMac,

        ReportManagerAccountsWithoutServerAddress,

        ActiveIntegratedCpyWithMultiConfiguration,

        ReportManagerAccountsWithoutSenderTo,

        /// <summary>
        /// Appending new labels after this member keeps the existing 0 to 114 numbering, while
        /// removing or reordering any member shifts every number that follows it.
        /// </summary>
        Duplicate_Uid
    }
}
