using System.IO.Ports;
using System.Net.Sockets;
using FENTATIA.Model.ModbusDriverTest.Common.Enums;
using FENTATIA.Remote.ModbusClient;

namespace FENTATIA.Model.ModbusDriverTest
{
    /// <summary>
    /// Driver test through a secure bridge; the bridge type decides whether it is configured like
    /// the gateway (RUT) or used as a plain TCP device.
    /// </summary>
    public class ModbusDriverTestSecureBridge : ModbusDriverTest
    {
        public ModbusDriverTestSecureBridge(IModbusClient modbusCommunication, IModbusDataFormatter formatter) : base(modbusCommunication, formatter)
        {
        }

        public void Initialize(TcpClient tcpClient, SerialPort serialPort, ModbusRequest request, TestSecureBridgeEnum bridgeType)
        {
            TestType = TestTypeEnum.CG_SECURE_BRIDGE;
            SecureBridgeType = bridgeType;
            TcpClient = tcpClient;
            SerialPort = serialPort;
            Initialize(request);
        }
    }
}
