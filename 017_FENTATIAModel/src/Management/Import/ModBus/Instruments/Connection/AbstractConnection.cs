/*
 * Holds a Modbus id and its min/max bounds, set only within this assembly.
 */
namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Connection {

    public abstract class AbstractConnection {

        public int ModbusId { get; internal set; }

        public int MinModbusId { get; internal set; }

        public int MaxModbusId { get; internal set; }
    }
}
