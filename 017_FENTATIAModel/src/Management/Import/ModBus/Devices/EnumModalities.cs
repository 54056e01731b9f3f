namespace FENTATIA.Model.Management.Import.ModBus.Devices
{
    /// <summary>
    /// Word order of a device's Modbus TCP values of two or more registers: most significant word
    /// first, or least significant word first.
    /// </summary>
    public enum EnumModalities
    {
        MSWord,
        LSWord
    }
}
