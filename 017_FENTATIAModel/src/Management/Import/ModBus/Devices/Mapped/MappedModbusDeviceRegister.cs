/*
 * Holds one mapped Modbus register of an imported device, with its address, size, data type,
 * scaling, limits and owning device. Reset puts the mapping values back to "unset" so the object
 * can be reused.
 */
using FENTATIA.Model.Management.Common.ModBus;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.Mapped
{
    public class MappedModbusDeviceRegister
    {
        public int InternalId { get; set; }

        public int AssignedRegisterAddress { get; internal set; }

        public int NumOfWords { get; internal set; }

        public string Name { get; set; }

        public string SystemName { get; internal set; }

        public bool IsPublished { get; set; }

        public ModbusFunctionCode FunctionCode { get; internal set; }

        public string DataType { get; internal set; }

        public double? MinValue { get; internal set; }

        public double? MaxValue { get; internal set; }

        public string Multiplier { get; internal set; }

        public double? Error { get; internal set; }

        public string MeasureUnit { get; internal set; }

        public MappedModbusDevice OwnerDeviceModbus { get; internal set; }

        public FlagStatus Status { get; set; }

        public bool CreatHoldingRegister { get; set; }
        public bool IsDigital { get; set; }

        /// <summary>
        /// Uses -1 as the unset marker for address and word count, and null for the optional
        /// values. Name, SystemName, FunctionCode, Status, InternalId and the two flags
        /// CreatHoldingRegister and IsDigital are left as they are.
        /// </summary>
        internal void Reset()
        {
            OwnerDeviceModbus = null;
            AssignedRegisterAddress = -1;
            NumOfWords = -1;
            IsPublished = false;
            DataType = null;
            MinValue = null;
            MaxValue = null;
            Multiplier = null;
            Error = null;
            MeasureUnit = null;
        }

        public MappedModbusDeviceRegister()
        {
        }

        /// <summary>
        /// Links the register to its device at creation, and the parameterless constructor runs
        /// first.
        /// </summary>
        public MappedModbusDeviceRegister(MappedModbusDevice deviceModbus)
            : this()
        {
            OwnerDeviceModbus = deviceModbus;
        }
    }
}
