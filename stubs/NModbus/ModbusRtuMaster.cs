// Stand-in for NModbus (not served by any registry): written from its callers in 016/017 and the Modbus
// over serial line RTU framing (slave address, PDU, CRC16), with only the members they call.
using System;
using System.IO;
using NModbus.Serial;

namespace NModbus
{
    /// <summary>
    /// Modbus RTU: slave address, PDU, CRC16 (polynomial 0xA001, low byte first). The response length
    /// follows from its function code: exception, byte count (reads) or fixed echo (writes).
    /// </summary>
    internal class ModbusRtuMaster : ModbusMaster
    {
        private readonly SerialPortAdapter _port;

        public ModbusRtuMaster(SerialPortAdapter port)
        {
            _port = port ?? throw new ArgumentNullException(nameof(port));
        }

        protected override byte[] Transact(byte slaveAddress, byte[] requestPdu)
        {
            var frame = new byte[requestPdu.Length + 3];
            frame[0] = slaveAddress;
            Array.Copy(requestPdu, 0, frame, 1, requestPdu.Length);
            AppendCrc(frame);
            _port.DiscardInBuffer();
            _port.Write(frame, 0, frame.Length);

            // Slave address and function code, then what that function's response holds.
            var head = Read(2);
            byte[] body;
            if ((head[1] & 0x80) != 0) body = Read(1);
            else if (head[1] >= 1 && head[1] <= 4)
            {
                var byteCount = Read(1);
                body = Concat(byteCount, Read(byteCount[0]));
            }
            else body = Read(4);
            var crc = Read(2);

            var response = Concat(Concat(head, body), crc);
            ushort expected = Crc16(response, response.Length - 2);
            if (crc[0] != (byte)expected || crc[1] != (byte)(expected >> 8))
                throw new IOException("Modbus RTU response has a wrong CRC.");
            if (head[0] != slaveAddress)
                throw new IOException($"Modbus RTU response comes from slave {head[0]}, not {slaveAddress}.");
            return Concat(new[] { head[1] }, body);
        }

        private static byte[] Concat(byte[] first, byte[] second)
        {
            var all = new byte[first.Length + second.Length];
            Array.Copy(first, all, first.Length);
            Array.Copy(second, 0, all, first.Length, second.Length);
            return all;
        }

        private byte[] Read(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
                read += _port.Read(buffer, read, count - read);
            return buffer;
        }

        internal static ushort Crc16(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        private static void AppendCrc(byte[] frame)
        {
            ushort crc = Crc16(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);
        }
    }
}
