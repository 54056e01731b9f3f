/*
 * Adds nothing to the inherited Modbus id and bounds; it only marks TCP/IP connections.
 */
namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Connection {

    public class TcpIpConnection : AbstractConnection {
    }
}
