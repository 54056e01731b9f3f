/*
 * Responses of the Modbus TCP/IP connection manager: one carries a list of connections, the others
 * a single connection that may be null. The by-installation and new-connection responses reuse the
 * by-id response and differ only in type, so a receiver can tell which request was answered.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Modbus.Master.Connections
{
    public class GetConnectionsResponse : TokenResponse
    {
        public GetConnectionsResponse(TokenRequest request, IList<ModbusTcpIpConnection> connections)
            : base(request)
        {
            // The manager passes a copy of its list, so adding or removing items here leaves the
            // stored list as it was, though the connection objects themselves are shared.
            ModbusTcpIpConnections = connections;
        }

        public IList<ModbusTcpIpConnection> ModbusTcpIpConnections { get; }
    }

    /// <summary>A connection found by id; null when there is none.</summary>
    public class GetConnectionByUIdResponse : TokenResponse
    {
        public GetConnectionByUIdResponse(TokenRequest request, ModbusTcpIpConnection connection)
            : base(request)
        {
            ModbusTcpIpConnection = connection;
        }

        public ModbusTcpIpConnection ModbusTcpIpConnection { get; }
    }

    /// <summary>The connection of an installation element; null when there is none.</summary>
    public class GetConnectionByInstallationUIdResponse : GetConnectionByUIdResponse
    {
        public GetConnectionByInstallationUIdResponse(TokenRequest request, ModbusTcpIpConnection connection)
            : base(request, connection)
        {
        }
    }

    public class GetNewConnectionResponse : GetConnectionByUIdResponse
    {
        public GetNewConnectionResponse(TokenRequest request, ModbusTcpIpConnection connection)
            : base(request, connection)
        {
        }
    }
}
