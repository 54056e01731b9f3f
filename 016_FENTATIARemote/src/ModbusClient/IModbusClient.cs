/*
 * Declares Modbus register access over two transports: RTU through a SerialPort and TCP through a
 * TcpClient, with a read and a write method for each. Reads return the registers as ushort values
 * and writes return a bool. Both report a Modbus exception code and an error message through out
 * parameters.
 */
using System.IO.Ports;
using System.Net.Sockets;
using static FENTATIA.Remote.ModbusClient.Common.Enums;

namespace FENTATIA.Remote.ModbusClient
{
    public interface IModbusClient
    {
        ushort[] GetRegisterRequest(string hexBuffer);
        ushort[] ReadRegistersRtu(SerialPort slavePort, byte deviceSlave, ushort startAddr, ushort length, ReadFunction readFunction, out ExcCodes excCode, out string errMesg);
        ushort[] ReadRegistersTcp(TcpClient client, byte deviceSlave, ushort startAddr, ushort length, ReadFunction readFunction, out ExcCodes excCode, out string errMesg);
        bool WriteRegistersRtu(SerialPort slavePort, byte deviceSlave, ushort startAddr, ushort[] data, WriteFunction writeFunction, out ExcCodes excCode, out string errMesg);
        bool WriteRegistersTcp(TcpClient client, byte deviceSlave, ushort startAddr, ushort[] data, WriteFunction writeFunction, out ExcCodes excCode, out string errMesg);

        /// <summary>
        /// The TCP variant takes an IP address and port instead of an open client.
        /// </summary>
        ushort ReadCalmetoCodeRtu(byte deviceSlave, SerialPort slavePorte);
        ushort ReadCalmetoCodeTcp(byte deviceSlave, string ipDevice, int devicePort);
    }
}
