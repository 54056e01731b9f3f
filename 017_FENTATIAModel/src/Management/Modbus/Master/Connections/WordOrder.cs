namespace FENTATIA.Model.Management.Modbus.Master.Connections
{
    /// <summary>
    /// Order of the 16-bit words of a multi-word value in a device's responses: most significant
    /// word first (high first) or least significant word first (low first).
    /// </summary>
    public enum WordOrder
    {
        MSW,
        LSW
    }
}
