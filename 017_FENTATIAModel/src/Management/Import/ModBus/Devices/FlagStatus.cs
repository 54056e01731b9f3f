namespace FENTATIA.Model.Management.Import.ModBus.Devices
{
    /// <summary>
    /// Whether an imported register (and so its device) may be created as it is mapped.
    /// </summary>
    public enum FlagStatus
    {
        Valid,
        Invalid
    }
}
