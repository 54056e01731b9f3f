using FENTATIA.Common;
using FENTATIA.Model.Management.Common.ModBus;

#pragma warning disable 1591

namespace FENTATIA.Model.Management.Import.ModBus.Devices
{
    /// <summary>
    /// A register of a device read from an imported Modbus configuration (an SX2WEB24 map item or a
    /// VMUC variable), before it is mapped.
    /// </summary>
    internal class ModbusDeviceRegister
    {
        public int AssignedRegisterAddress { get; set; }
        public int NumOfWords { get; set; }
        public string Name { get; set; }
        public string SystemName { get; set; }
        public bool IsPublished { get; set; }
        public ModbusFunctionCode FunctionCode { get; set; }
        public string DataType { get; set; }
        public double? MinValue { get; set; }
        public double? MaxValue { get; set; }
        public string Multiplier { get; set; }
        public double? Error { get; set; }
        public string MeasureUnit { get; set; }
        public MeasureUnits MeasureUnitInvariant { get; set; }
        public string CurrentWorkModeInvariant { get; set; }
        public string Relationship { get; set; }
        public bool IsDigital { get; set; }
        public bool CreateHoldingRegister { get; set; }

        /// <summary>
        /// Empties the register as MappedModbusDeviceRegister.Reset does: -1 for no address or size.
        /// </summary>
        internal void Reset()
        {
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
    }

#pragma warning restore 1591
}
