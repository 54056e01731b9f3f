namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common
{
    /// <summary>
    /// Values are implicit, from SUM = 0 to METER = 2. Inserting a member shifts the numbers of the
    /// members after it.
    /// </summary>
    public enum CategoryType
    {
        SUM,
        SYSTEM,
        METER,
        // Category of a group the tool adds to a driver.
        Group
    }
}
