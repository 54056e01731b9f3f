/*
 * Holds one Modbus device produced by an import mapping, along with its registers. Publication
 * state and validity are computed from the registers, and Reset clears the device for reuse.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.Mapped
{
    public class MappedModbusDevice
    {
        /// <summary>
        /// The register list starts empty and never null, so the computed properties and Reset can
        /// enumerate it straight away.
        /// </summary>
        public MappedModbusDevice()
        {
            ModbusRegisters = new List<MappedModbusDeviceRegister>();
        }

        public int InternalId { get; set; }

        public string Family { get; internal set; }

        public string Name { get; set; }

        public int? VirtualAddress { get; internal set; }

        public IList<MappedModbusDeviceRegister> ModbusRegisters { get; set; }

        /// <summary>
        /// Resets each register before emptying the list, so registers still held elsewhere lose
        /// their owner link and their values. InternalId, IpOrHostname, Port, Modality, LocationId
        /// and IsDigital are kept.
        /// </summary>
        internal void Reset()
        {
            Family = null;
            Name = null;
            VirtualAddress = null;

            foreach (var modbusRegister in ModbusRegisters)
            {
                modbusRegister.Reset();
            }
            ModbusRegisters.Clear();
        }

        public string IpOrHostname { get; internal set; }

        public int Port { get; internal set; }

        public EnumModalities Modality { get; internal set; }

        public int LocationId { get; set; }

        /// <summary>
        /// True when at least one register is published, so a device with no registers is never
        /// published.
        /// </summary>
        public bool IsPublished => ModbusRegisters.Any(register => register.IsPublished);

        public bool IsDigital { get; set; }

        /// <summary>
        /// A single invalid register makes the whole device Invalid, and a device with no registers
        /// is Valid.
        /// </summary>
        public FlagStatus Status =>
            ModbusRegisters.Any(register => register.Status == FlagStatus.Invalid)
                ? FlagStatus.Invalid
                : FlagStatus.Valid;
    }
}
