using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest
{
    /// <summary>
    /// One test request of a driver frame: the frame and its variables, the request parameters,
    /// the connection it goes over (serial port or TCP client), the request as hex text in the
    /// framing of the protocol, and the hex data read back.
    /// </summary>
    public class ModbusRequestManager
    {
        public enum RequestProtocol
        {
            TCP,
            RTU
        }

        private readonly RequestProtocol _protocol;
        private readonly ADDRESS_TYPE _addressType;

        public ModbusRequestManager(RequestProtocol protocol, CalculationFrame frameData, ADDRESS_TYPE addressType)
        {
            _protocol = protocol;
            _addressType = addressType;
            FrameData = frameData;
            HexResponse = string.Empty;
        }

        public CalculationFrame FrameData { get; }

        /// <summary>
        /// The group variables the frame reads, in the frame's order.
        /// </summary>
        public IEnumerable<DriverVar> FrameVariablesArray
        {
            get
            {
                var group = FrameData?.Parent as DriverGroup;
                if (group?.VarList == null || FrameData.Variables == null)
                {
                    return Enumerable.Empty<DriverVar>();
                }

                return FrameData.Variables.Select(fv => group.VarList.FirstOrDefault(v => v.Name == fv.Name))
                                          .Where(v => v != null)
                                          .ToList();
            }
        }

        public ModbusRequest Request { get; private set; }

        public SerialPort SerialPort { get; set; }

        public TcpClient TcpClient { get; set; }

        /// <summary>
        /// The registers read, as hex text (four characters a register).
        /// </summary>
        public string HexResponse { get; set; }

        public ModbusRequestManager SetModbusRequest(ModbusRequest request)
        {
            Request = request;
            return this;
        }

        /// <summary>
        /// The request as sent, bytes as hex separated by blanks: for RTU the slave address, the
        /// function code, start address and register count, and the CRC; for TCP the same PDU after
        /// the MBAP header (transaction 1, protocol 0, length, unit id).
        /// </summary>
        public string RequestString
        {
            get
            {
                if (Request == null)
                {
                    return string.Empty;
                }

                var pdu = new List<byte>
                {
                    (byte)Request.FunctionCode,
                    (byte)(Request.StartAddress >> 8), (byte)Request.StartAddress,
                    (byte)(Request.RegistersNumber >> 8), (byte)Request.RegistersNumber
                };

                var frame = new List<byte>();
                if (_protocol == RequestProtocol.TCP)
                {
                    int length = pdu.Count + 1;
                    frame.AddRange(new byte[] { 0, 1, 0, 0, (byte)(length >> 8), (byte)length, Request.SlaveAddress });
                    frame.AddRange(pdu);
                }
                else
                {
                    frame.Add(Request.SlaveAddress);
                    frame.AddRange(pdu);
                    ushort crc = Crc16(frame);
                    frame.Add((byte)crc);
                    frame.Add((byte)(crc >> 8));
                }

                return string.Join(" ", frame.Select(b => b.ToString("X2")));
            }
        }

        /// <summary>
        /// The data read, bytes as hex separated by blanks.
        /// </summary>
        public string ResponseString
        {
            get
            {
                if (string.IsNullOrEmpty(HexResponse))
                {
                    return string.Empty;
                }

                return string.Join(" ", Enumerable.Range(0, HexResponse.Length / 2).Select(i => HexResponse.Substring(i * 2, 2)));
            }
        }

        /// <summary>
        /// Modbus RTU CRC-16 (polynomial 0xA001, initial value 0xFFFF).
        /// </summary>
        private static ushort Crc16(IEnumerable<byte> data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }

            return crc;
        }
    }
}
