namespace FENTATIA.UI.Logs
{
    /// <summary>
    /// The source tag a log view keeps: its name is the tag the view's entries are written with.
    /// </summary>
    public enum SourceLogThumbPrint
    {
        ImportModuleLoRaSignal
    }
}
