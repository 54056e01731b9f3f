namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    /// <summary>
    /// Why a driver file was not imported.
    /// </summary>
    public enum ImportErrorType
    {
        INVALID_XML,
        ALREADY_EXISTS,
        MODULE_NOT_FOUND,
        OLD_VERSION
    }
}
