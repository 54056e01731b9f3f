using System.IO.Ports;
using System.Net.Sockets;
using FENTATIA.Model.ModbusDriverTest.Common.Enums;
using FENTATIA.Remote.ModbusClient;

namespace FENTATIA.Model.ModbusDriverTest
{
    /// <summary>
    /// Driver test through the gateway: requests go over TCP, and the serial port only gives the
    /// settings the gateway is configured with before each request.
    /// </summary>
    public class ModbusDriverTestUwpGateway : ModbusDriverTest
    {
        public ModbusDriverTestUwpGateway(IModbusClient modbusCommunication, IModbusDataFormatter formatter) : base(modbusCommunication, formatter)
        {
        }

        public void Initialize(TcpClient tcpClient, SerialPort serialPort, ModbusRequest request)
        {
            TestType = TestTypeEnum.UWP_GATEWAY;
            TcpClient = tcpClient;
            SerialPort = serialPort;
            Initialize(request);
        }
    }
}
