namespace FENTATIA.Model.Management.Modbus.Slave.MemoryMaps
{
    /// <summary>
    /// Word offsets, in a module's map, of its input and output channels when the map is packed:
    /// channel N at offset N, inputs among the input registers and outputs among the holding ones.
    /// </summary>
    internal static class MemoryMapPackedPositions
    {
        public const int Input0 = 0;
        public const int Input1 = 1;
        public const int Input2 = 2;
        public const int Input3 = 3;
        public const int Input4 = 4;
        public const int Input5 = 5;
        public const int Input6 = 6;
        public const int Input7 = 7;
        public const int Input8 = 8;

        public const int Output0 = 0;
        public const int Output1 = 1;
        public const int Output2 = 2;
        public const int Output3 = 3;
        public const int Output4 = 4;
        public const int Output5 = 5;
        public const int Output6 = 6;
        public const int Output7 = 7;
    }

    /// <summary>
    /// Word offsets of a module's input channels when the map is not packed: one word per channel,
    /// channel N at offset N, so the outputs follow the last input.
    /// </summary>
    internal static class MemoryMapBytePositions
    {
        public const int Input0 = 0;
        public const int Input1 = 1;
        public const int Input2 = 2;
        public const int Input3 = 3;
        public const int Input4 = 4;
        public const int Input5 = 5;
        public const int Input6 = 6;
        public const int Input7 = 7;
        public const int Input8 = 8;
    }
}
