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
