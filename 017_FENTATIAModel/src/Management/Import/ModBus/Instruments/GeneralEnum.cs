namespace FENTATIA.Model.Management.Import.ModBus.Instruments
{
    /// <summary>
    /// Kinds read from the general section of a DCT driver.
    /// </summary>
    public static class GeneralEnum
    {
        /// <summary>How the instrument is reached: serial (protocol 0) or TCP/IP (protocol 35).</summary>
        public enum ConnectionType
        {
            Rtu,
            TcpIp
        }

        /// <summary>How the instrument's slave address is given, as the driver numbers it (0: fixed).</summary>
        public enum SlaveAddessType
        {
            Fixed = 0
        }
    }
}
