using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Management.Modbus.Slave.Common;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Management.Modbus.Slave.SignalMaps;
using FENTATIA.Model.Management.Modbus.Slave.SignalMaps.Rtu;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps
{
    internal abstract class BaseModuleMap:  ModbusMap
    {
        /// <summary>
        /// Chosen per instance through the derived map's constructor. Maps with a Linear branch use
        /// it to pick where holding items start.
        /// </summary>
        public ModuleRegisterAddressingMode ModuleAddressMode { get; protected set; }
        protected int HoldingRegisterStartingAddress { get; set; }
    }
}
