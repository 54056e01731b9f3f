namespace FENTATIA.Model.Management.Import.ModBus.Instruments.GeneralEnum
{
    /// <summary>
    /// How an instrument is reached: protocol code 0 of the driver file is RTU, 35 is TCP/IP.
    /// </summary>
    public enum ConnectionType
    {
        Rtu,
        TcpIp
    }

    /// <summary>
    /// How the instrument's slave addresses are given, as the driver file's slvaddrtype numbers it.
    /// </summary>
    public enum SlaveAddessType
    {
        Fixed = 0,
        MasterSlave = 1
    }
}
