using System.IO.Ports;
using FENTATIA.Model.ModbusDriverTest.Common.Enums;
using FENTATIA.Remote.ModbusClient;

namespace FENTATIA.Model.ModbusDriverTest
{
    /// <summary>
    /// Driver test over a serial port of the PC (Modbus RTU). The port must not be open: each
    /// request opens and closes it.
    /// </summary>
    public class ModbusDriverTestRtu : ModbusDriverTest
    {
        public ModbusDriverTestRtu(IModbusClient modbusCommunication, IModbusDataFormatter formatter) : base(modbusCommunication, formatter)
        {
        }

        public void Initialize(SerialPort serialPort, ModbusRequest request)
        {
            TestType = TestTypeEnum.RTU_COM;
            SerialPort = serialPort;
            Initialize(request);
        }
    }
}
