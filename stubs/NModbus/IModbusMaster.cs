// Stand-in for NModbus (not served by any registry): written from its callers in 016/017 and the Modbus
// protocol, with only the members they call.
using System;

namespace NModbus
{
    /// <summary>A Modbus master: reads and writes coils and registers of one slave per call.</summary>
    public interface IModbusMaster : IDisposable
    {
        bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        bool[] ReadInputs(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        void WriteSingleCoil(byte slaveAddress, ushort coilAddress, bool value);
        void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value);
        void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data);
        void WriteMultipleCoils(byte slaveAddress, ushort startAddress, bool[] data);
    }
}
