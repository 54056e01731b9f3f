using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.ModbusDriverTest
{
    /// <summary>
    /// One test request built from a driver frame. FunctionCode is the Modbus read function (1 to
    /// 4), or for a read/write frame the read function in the high byte and the write function in
    /// the low byte: 0x105, 0x10F, 0x306 and 0x310.
    /// </summary>
    public class ModbusRequest
    {
        public byte SlaveAddress { get; set; }
        public int FunctionCode { get; set; }
        public ushort StartAddress { get; set; }
        public ushort RegistersNumber { get; set; }
        public int ResponseTimeout { get; set; }
        public int InterFrameTime { get; set; }
        public DriverVar[] FrameVariablesArray { get; set; }
        public ADDRESS_MAPPING_MODE AddressType { get; set; }

        /// <summary>
        /// A read/write request writes the values first and then reads them back.
        /// </summary>
        public bool IsReadWriteRequest()
        {
            return FunctionCode > 0xFF;
        }

        /// <summary>
        /// The function of the frame that is shown and whose response is decoded: the read
        /// function, also for a read/write request (0x306 gives 3).
        /// </summary>
        public int GetModbusFunction()
        {
            return IsReadWriteRequest() ? FunctionCode >> 8 : FunctionCode;
        }
    }
}
