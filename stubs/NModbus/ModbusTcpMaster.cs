// Stand-in for NModbus (not served by any registry): written from its callers in 016/017 and the Modbus
// TCP protocol (MBAP header), with only the members they call.
using System;
using System.IO;
using System.Net.Sockets;

namespace NModbus
{
    /// <summary>
    /// Modbus TCP: each PDU goes behind a 7-byte MBAP header (transaction id, protocol id 0, length of
    /// unit id + PDU, unit id). The client stays open: its owner closes it.
    /// </summary>
    internal class ModbusTcpMaster : ModbusMaster
    {
        private readonly TcpClient _client;
        private ushort _transactionId;

        public ModbusTcpMaster(TcpClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        protected override byte[] Transact(byte slaveAddress, byte[] requestPdu)
        {
            var stream = _client.GetStream();
            ushort transactionId = ++_transactionId;
            var frame = new byte[7 + requestPdu.Length];
            frame[0] = Hi(transactionId);
            frame[1] = Lo(transactionId);
            frame[4] = Hi((ushort)(requestPdu.Length + 1));
            frame[5] = Lo((ushort)(requestPdu.Length + 1));
            frame[6] = slaveAddress;
            Array.Copy(requestPdu, 0, frame, 7, requestPdu.Length);
            stream.Write(frame, 0, frame.Length);

            var header = ReadExactly(stream, 7);
            int length = header[4] << 8 | header[5];
            if ((header[0] << 8 | header[1]) != transactionId)
                throw new IOException("Modbus TCP response has another transaction id.");
            if (header[2] != 0 || header[3] != 0)
                throw new IOException("Modbus TCP response has a protocol id other than 0.");
            if (length < 2 || length > 254)
                throw new IOException($"Modbus TCP response has length {length}.");
            return ReadExactly(stream, length - 1);
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new IOException("Modbus TCP connection closed by the slave.");
                read += n;
            }
            return buffer;
        }
    }
}
