/*
 * Describes the serial-line options for a Modbus connection: each setting pairs a nullable default
 * with a list of allowed values.
 */
using System.Collections.Generic;
using FENTATIA.Model.ModbusDrivers;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Connection {

    public class SerialConnection : AbstractConnection {

        public SerialConnection() {
            // Only BaudRates starts as an empty list; Parities, DataLengths and StopBits stay null
            // until something sets them.
            this.BaudRates = new List<int>();
        }

        public int? DefaultBaudRate { get; internal set; }

        public ConnectionEnum.ParityEnum? DefaultParity { get; internal set; }

        public IList<int> BaudRates { get; internal set; }

        public IList<ConnectionEnum.ParityEnum> Parities { get; internal set; }

        public int? DefaultDataLength { get; internal set; }

        public IList<int> DataLengths { get; internal set; }

        /// <summary>
        /// A double, so fractional stop-bit counts such as 1.5 fit.
        /// </summary>
        public double? DefaultStopBit { get; internal set; }

        public IList<double> StopBits { get; internal set; }
    }
}
