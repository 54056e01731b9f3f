namespace FENTATIA.IO.DataFormatter
{
    /// <summary>
    /// The type byte that heads each value of a command message.
    /// </summary>
    public enum DataType : byte
    {
        Unknown = 0,
        Boolean,
        Integer8,
        Integer16,
        Integer32,
        Integer64,
        Unsigned8,
        Unsigned16,
        Unsigned32,
        Unsigned64,
        Single,
        Double,
        String,
        Array,
        HashTable,
        BigArray,
        BigHashTable,
    }
}
