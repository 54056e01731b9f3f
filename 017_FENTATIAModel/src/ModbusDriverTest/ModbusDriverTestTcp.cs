/*
 * Sets up a driver test that runs over a Modbus TCP connection. It marks the test as TCP/IP and
 * keeps the given client before the shared initialization runs.
 */
using System.Net.Sockets;
using FENTATIA.Model.ModbusDriverTest.Common.Enums;
using FENTATIA.Remote.ModbusClient;

namespace FENTATIA.Model.ModbusDriverTest
{
    /// <summary>
    /// Driver test against a Modbus TCP device.
    /// </summary>
    public class ModbusDriverTestTcp : ModbusDriverTest
    {
        public ModbusDriverTestTcp(IModbusClient modbusCommunication, IModbusDataFormatter formatter) : base(modbusCommunication, formatter)
        {
        }

        /// <summary>
        /// The test type and client are set before the base Initialize(request), so that call
        /// already sees them.
        /// </summary>
        public void Initialize(TcpClient tcpClient, ModbusRequest request)
        {
            TestType = TestTypeEnum.TCP_IP;
            TcpClient = tcpClient;
            Initialize(request);
        }
    }
}
