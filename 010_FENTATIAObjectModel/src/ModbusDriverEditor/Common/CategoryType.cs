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
        Group,
        // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
        Common = SUM, Communication = 10, Counter = 11, DigitalInput = 12, IssuerAlarm = 13
    }
}
