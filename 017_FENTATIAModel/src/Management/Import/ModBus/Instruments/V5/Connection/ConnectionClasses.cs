using System.Collections.Generic;
using FENTATIA.Model.ModbusDrivers;

#pragma warning disable 1591

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.V5.Connection
{
    /// <summary>
    /// Classe astratta
    /// </summary>
    public abstract class AbstractConnection
    {
        /// <summary>
        /// Modbus Id
        /// </summary>
        public int ModbusId { get; internal set; }

        /// <summary>
        /// ModbusId minimum value
        /// </summary>
        public int MinModbusId { get; internal set; }

        /// <summary>
        /// ModbusId maximum value
        /// </summary>
        public int MaxModbusId { get; internal set; }
    }

    /// <summary>
    /// Serial settings offered by a driver: the default values are nullable, so null means the
    /// driver gives no default and callers must pick one from the lists.
    /// </summary>
    public class SerialConnection : AbstractConnection
    {
        public SerialConnection()
        {
            // Only BaudRates starts as an empty list; Parities, DataLengths and StopBits stay null
            // until they are assigned, so callers must check them for null.
            BaudRates = new List<int>();
        }

        /// <summary>
        /// Baud rate di default
        /// </summary>
        public int? DefaultBaudRate { get; internal set; }

        /// <summary>
        /// Parità di default
        /// </summary>
        public ConnectionEnum.ParityEnum? DefaultParity { get; internal set; }

        /// <summary>
        /// Baud Rate lists
        /// </summary>
        public IList<int> BaudRates { get; internal set; }

        /// <summary>
        /// Parity lists
        /// </summary>
        public IList<ConnectionEnum.ParityEnum> Parities { get; internal set; }

        /// <summary>
        /// Numero di bit di dati di default
        /// </summary>
        public int? DefaultDataLength { get; internal set; }

        /// <summary>
        /// Dimensioni possibili (in bit) della lunghezza dei dati
        /// </summary>
        public IList<int> DataLengths { get; internal set; }

        /// <summary>
        /// Numero di default di bit di stop
        /// </summary>
        public int? DefaultStopBit { get; internal set; }

        /// <summary>
        /// Stop bits are doubles rather than ints so that fractional counts can be listed.
        /// </summary>
        public IList<double> StopBits { get; internal set; }
    }

    /// <summary>
    /// Adds nothing to the base class; a TCP connection is described only by its Modbus id and
    /// range.
    /// </summary>
    public class TcpIpConnection : AbstractConnection
    {
        public TcpIpConnection()
        {
        }
    }
}
