namespace FENTATIA.Model.Core.Modules.Widup
{
    /// <summary>
    /// Behaviours of the Widup (Tasmota firmware) outputs; a member's name is the system name of
    /// the signal's global property.
    /// </summary>
    internal enum TasmotaEnum
    {
        DimmerSmart
    }
}
