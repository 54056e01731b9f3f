// Stand-in for NModbus (not served by any registry): written from its callers in 016/017 and the Modbus
// protocol, with only the members they call.
using System;

namespace NModbus
{
    /// <summary>The slave answered with a Modbus exception response (function code | 0x80).</summary>
    public class SlaveException : Exception
    {
        public SlaveException(byte functionCode, byte slaveExceptionCode)
            : base($"Modbus slave exception: function {functionCode & 0x7F}, exception code {slaveExceptionCode}.")
        {
            SlaveExceptionCode = slaveExceptionCode;
        }

        public byte SlaveExceptionCode { get; }
    }

    /// <summary>The request cannot be sent as asked; ExceptionCode is the Modbus exception code it would get.</summary>
    public class InvalidModbusRequestException : Exception
    {
        public InvalidModbusRequestException(byte exceptionCode, string message) : base(message)
        {
            ExceptionCode = exceptionCode;
        }

        public byte ExceptionCode { get; }
    }
}
