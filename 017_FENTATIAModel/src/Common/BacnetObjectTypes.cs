namespace FENTATIA.Model.Common
{
    /// <summary>
    /// BACnet object types as the older configuration's maps name them; the numbers are those of
    /// BACnetEnums.BACNET_OBJECT_TYPE (the standard's), so a type converts by its value.
    /// </summary>
    public enum BacnetObjectTypes
    {
        Undefined = -1,
        AnalogInput = 0,
        AnalogOutput = 1,
        AnalogValue = 2,
        BinaryInput = 3,
        BinaryOutput = 4,
        BinaryValue = 5,
        Device = 8,
        MultiStateInput = 13,
        MultiStateOutput = 14,
        BitStringValue = 39
    }
}
