namespace FENTATIA.Model.Management.ConfigurationCompile
{
    /// <summary>
    /// The address pool a request is about: module addresses or the network's input or output
    /// channels.
    /// </summary>
    public enum KindOfRequest
    {
        ModuleAddress,
        InputChannel,
        InChannel = InputChannel,
        OutputChannel,
        OutChannel = OutputChannel,
        CableChannel,
        RepeaterIOChannel
    }

    /// <summary>
    /// What an address may be shared with; saved by name with the output channels.
    /// </summary>
    public enum AddressedConstraints
    {
        None
    }

    /// <summary>How a set-address request treats an address already in use.</summary>
    public enum SetAddressStrategies
    {
        None
    }

    /// <summary>How a release request treats the other users of the address.</summary>
    public enum ReleaseAddressStrategies
    {
        None
    }

    /// <summary>The kind of Dupline channel a module's signals need.</summary>
    public enum DuplineChannelContraint
    {
        Default,
        Input,
        Output,
        CabinetInput,
        CabinetOutput,
        Keypad,
        TemdisSync,
        TempDat
    }

    /// <summary>Outcome of a set-address request.</summary>
    public enum AddressRequestStatuses
    {
        Assigned,
        NotAvailable
    }
}

namespace FENTATIA.Model.Management.ConfigurationCompile
{
    /// <summary>
    /// State of a compile step in the feedback the manager raises; the view names the end states
    /// Done and InError.
    /// </summary>
    public enum Status
    {
        Running,
        Completed,
        Done = Completed,
        Error,
        InError = Error,
        Aborted,
        Warning,
        BlockingWarning,
        TimeOut
    }

    /// <summary>
    /// The compile steps in the order they run (the view's progress is the step's value over the
    /// number of steps), then the steps of the generation of the files sent to the controller.
    /// </summary>
    public enum Steps
    {
        None,
        InizializingStructure,
        CalculatingModbusMap,
        CalculatingBacnetMap,
        CalculatingLoRa,
        CompileLoRa = CalculatingLoRa,
        CalculatingSb2Cpy24Data,
        WirelessParameters,
        CalculatingGroups,
        CalculatingDatabaseSignal,
        CalculatingChannels,
        ValidateConfiguration,
        CalculatingDctMessages,
        UpdatingConsumption,
        CompilingModulesEEprom,
        SavingConfigurationFile,
        CopyingConfigurationFiles,
        BackupOfConfigurationCfgFile,
        ConfigurationCfgPreprocessing,
        VariableClearing,
        BalAndHotLinkedObjectsCreation,
        BACnetCompilation,
        GenerationOfSourceCodeFiles,
        Compilation,
        Validation,
        ConfigurationFilesCreation,
        ExportInformation_ExportNxvFiles,
        MoveToController
    }
}
