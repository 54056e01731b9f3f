// Stand-in for NModbus (not served by any registry): written from its callers in 016/017 and the Modbus
// protocol (Modbus Application Protocol V1.1b3), with only the members they call.
using System;
using System.IO;

namespace NModbus
{
    /// <summary>
    /// Builds the request PDUs (function code + data) and reads the response PDUs; the transport adds its
    /// own framing (MBAP header for TCP, slave address and CRC16 for RTU).
    /// </summary>
    internal abstract class ModbusMaster : IModbusMaster
    {
        private const byte ReadCoilsFunction = 1;
        private const byte ReadInputsFunction = 2;
        private const byte ReadHoldingRegistersFunction = 3;
        private const byte ReadInputRegistersFunction = 4;
        private const byte WriteSingleCoilFunction = 5;
        private const byte WriteSingleRegisterFunction = 6;
        private const byte WriteMultipleCoilsFunction = 15;
        private const byte WriteMultipleRegistersFunction = 16;
        private const byte IllegalDataValue = 3;

        /// <summary>Sends one request PDU to the slave and returns the response PDU.</summary>
        protected abstract byte[] Transact(byte slaveAddress, byte[] requestPdu);

        public bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadBits(ReadCoilsFunction, slaveAddress, startAddress, numberOfPoints);
        }

        public bool[] ReadInputs(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadBits(ReadInputsFunction, slaveAddress, startAddress, numberOfPoints);
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(ReadHoldingRegistersFunction, slaveAddress, startAddress, numberOfPoints);
        }

        public ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(ReadInputRegistersFunction, slaveAddress, startAddress, numberOfPoints);
        }

        public void WriteSingleCoil(byte slaveAddress, ushort coilAddress, bool value)
        {
            // ON is sent as 0xFF00, OFF as 0x0000; the slave echoes the request.
            WriteSingle(WriteSingleCoilFunction, slaveAddress, coilAddress, value ? (ushort)0xFF00 : (ushort)0);
        }

        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            WriteSingle(WriteSingleRegisterFunction, slaveAddress, registerAddress, value);
        }

        private void WriteSingle(byte function, byte slaveAddress, ushort registerAddress, ushort value)
        {
            var request = new byte[] { function, Hi(registerAddress), Lo(registerAddress), Hi(value), Lo(value) };
            var response = Call(slaveAddress, request, 5);
            for (int i = 1; i < 5; i++)
                if (response[i] != request[i]) throw new IOException($"Modbus write function {function}: the echo does not match the request.");
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            CheckCount(data.Length, 123);
            var request = new byte[6 + data.Length * 2];
            FillHeader(request, WriteMultipleRegistersFunction, startAddress, (ushort)data.Length);
            request[5] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                request[6 + i * 2] = Hi(data[i]);
                request[7 + i * 2] = Lo(data[i]);
            }
            CheckWriteEcho(Call(slaveAddress, request, 5), startAddress, data.Length);
        }

        public void WriteMultipleCoils(byte slaveAddress, ushort startAddress, bool[] data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            CheckCount(data.Length, 1968);
            int byteCount = (data.Length + 7) / 8;
            var request = new byte[6 + byteCount];
            FillHeader(request, WriteMultipleCoilsFunction, startAddress, (ushort)data.Length);
            request[5] = (byte)byteCount;
            // Coil i goes to bit (i % 8) of byte (i / 8), first coil in the lowest bit.
            for (int i = 0; i < data.Length; i++)
                if (data[i]) request[6 + i / 8] |= (byte)(1 << (i % 8));
            CheckWriteEcho(Call(slaveAddress, request, 5), startAddress, data.Length);
        }

        public virtual void Dispose()
        {
        }

        private bool[] ReadBits(byte function, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            CheckCount(numberOfPoints, 2000);
            var request = new byte[5];
            FillHeader(request, function, startAddress, numberOfPoints);
            int byteCount = (numberOfPoints + 7) / 8;
            var response = Call(slaveAddress, request, 2 + byteCount);
            if (response[1] != byteCount) throw new IOException($"Modbus response holds {response[1]} bytes, {byteCount} expected.");
            var bits = new bool[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                bits[i] = (response[2 + i / 8] & (1 << (i % 8))) != 0;
            return bits;
        }

        private ushort[] ReadRegisters(byte function, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            CheckCount(numberOfPoints, 125);
            var request = new byte[5];
            FillHeader(request, function, startAddress, numberOfPoints);
            var response = Call(slaveAddress, request, 2 + numberOfPoints * 2);
            if (response[1] != numberOfPoints * 2) throw new IOException($"Modbus response holds {response[1]} bytes, {numberOfPoints * 2} expected.");
            var registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)((response[2 + i * 2] << 8) | response[3 + i * 2]);
            return registers;
        }

        /// <summary>Sends the request and checks the response: exception response, function code, length.</summary>
        private byte[] Call(byte slaveAddress, byte[] request, int expectedLength)
        {
            var response = Transact(slaveAddress, request);
            if (response.Length == 2 && response[0] == (request[0] | 0x80))
                throw new SlaveException(response[0], response[1]);
            if (response.Length == 0 || response[0] != request[0])
                throw new IOException($"Modbus response to function {request[0]} has function {(response.Length > 0 ? response[0] : 0)}.");
            if (response.Length != expectedLength)
                throw new IOException($"Modbus response to function {request[0]} is {response.Length} bytes long, {expectedLength} expected.");
            return response;
        }

        private static void CheckWriteEcho(byte[] response, ushort startAddress, int count)
        {
            if ((response[1] << 8 | response[2]) != startAddress || (response[3] << 8 | response[4]) != count)
                throw new IOException("Modbus write response does not echo the start address and quantity.");
        }

        private static void CheckCount(int count, int max)
        {
            // Out-of-range counts throw InvalidModbusRequestException here, while NModbus rejects
            // them with an ArgumentException.
            if (count < 1 || count > max)
                throw new InvalidModbusRequestException(IllegalDataValue, $"Modbus request for {count} points: 1 to {max} allowed.");
        }

        private static void FillHeader(byte[] request, byte function, ushort startAddress, ushort quantity)
        {
            request[0] = function;
            request[1] = Hi(startAddress);
            request[2] = Lo(startAddress);
            request[3] = Hi(quantity);
            request[4] = Lo(quantity);
        }

        internal static byte Hi(ushort value) => (byte)(value >> 8);

        internal static byte Lo(ushort value) => (byte)value;
    }
}
