/*
 * Abstract base for per-module Modbus maps that adds the module's register addressing mode, which
 * only subclasses can set, and a holding-register start address visible to subclasses.
 */
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps
{
    internal abstract class BaseModuleMap:  ModbusMap
    {
        public ModuleRegisterAddressingMode ModuleAddressMode { get; protected set; }
        protected int HoldingRegisterStartingAddress { get; set; }
    }
}
