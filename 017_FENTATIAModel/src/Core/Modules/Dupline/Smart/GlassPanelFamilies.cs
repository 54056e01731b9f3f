namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Firmware type families of the glass panels with a display: the temperature-display panels
    /// and the dimmer panels. They follow the glass push-button panels' family (0x17).
    /// </summary>
    internal enum TypeFamily : byte
    {
        FwIGlassTemdis = 0x18,
        FwIGlassDimmer = 0x19
    }

    /// <summary>
    /// Firmware type sub-families of the glass panels, in the order the glass push-button panels
    /// use: G503 white 0x10, G503 black 0x20, G060 white 0x30, G060 black 0x40.
    /// </summary>
    internal enum TypeSubFamily : byte
    {
        SHG503WSLT = 0x10,
        SHG503BSLT = 0x20,
        SHG060WSLT = 0x30,
        SHG060BSLT = 0x40,
        SHG503WSLD = 0x10,
        SHG503BSLD = 0x20,
        SHG060WSLD = 0x30,
        SHG060BSLD = 0x40
    }
}
