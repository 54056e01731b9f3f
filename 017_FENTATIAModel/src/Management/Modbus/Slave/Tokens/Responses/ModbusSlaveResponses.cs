/*
 * Holds the replies of the Modbus slave requests. A common base ties each reply to its request.
 * The compile reply carries the built input and holding register lists. The virtual-element reply
 * carries one flag.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Tokens.Responses
{
    /// <summary>
    /// Shared base of the slave replies; it adds nothing to TokenResponse beyond binding the
    /// request.
    /// </summary>
    public class ModbusSlaveResponse : TokenResponse
    {
        public ModbusSlaveResponse(TokenRequest request)
            : base(request)
        {
        }
    }

    /// <summary>The slave map as built: the input and holding registers in address order.</summary>
    public class CompileModbusSlaveResponse : ModbusSlaveResponse
    {
        /// <summary>
        /// Both lists are kept as given, with no copy and no null check.
        /// </summary>
        public CompileModbusSlaveResponse(TokenRequest request, IList<ModbusRegister> inputRegister, IList<ModbusRegister> holdingRegister)
            : base(request)
        {
            InputRegister = inputRegister;
            HoldingRegister = holdingRegister;
        }

        public IList<ModbusRegister> InputRegister { get; }

        public IList<ModbusRegister> HoldingRegister { get; }
    }

    /// <summary>
    /// Answers whether the element named in the request is virtual.
    /// </summary>
    public class IsVirtualElementResponse : ModbusSlaveResponse
    {
        public IsVirtualElementResponse(TokenRequest request, bool isVirtual)
            : base(request)
        {
            IsVirtual = isVirtual;
        }

        public bool IsVirtual { get; }
    }
}
