// Stand-in for NModbus (not served by any registry): written from its callers in 016/017 and the Modbus
// protocol, with only the members they call.
using System.Net.Sockets;
using NModbus.Serial;

namespace NModbus
{
    public class ModbusFactory
    {
        /// <summary>A Modbus TCP master on a connected client; the caller keeps owning the client.</summary>
        public IModbusMaster CreateMaster(TcpClient client)
        {
            return new ModbusTcpMaster(client);
        }

        /// <summary>A Modbus RTU master on an open serial port.</summary>
        public IModbusMaster CreateRtuMaster(SerialPortAdapter adapter)
        {
            return new ModbusRtuMaster(adapter);
        }
    }
}
