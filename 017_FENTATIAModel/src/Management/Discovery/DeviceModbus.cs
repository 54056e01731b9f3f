/*
 * Describes one Modbus sub-device of a discovered device: its family and name, a virtual address,
 * and its list of Modbus registers.
 */
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Discovery
{
    public class DeviceModbus
    {
        public string Family { get; internal set; }

        public string Name { get; internal set; }

        public int VirtualAddress { get; set; }

        public IList<ModbusRegisters> ModbusRegisters { get; set; }
    }
}
