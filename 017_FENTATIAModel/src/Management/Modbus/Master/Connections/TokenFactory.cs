/*
 * Builds the request tokens the connection manager answers; each method wraps its arguments in a
 * new request of the matching type.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Modbus.Master.Connections.Tokens.Request;

namespace FENTATIA.Model.Management.Modbus.Master.Connections
{
    /// <summary>
    /// Builds the request tokens for <see cref="ModbusTcpIpConnectionManager"/>.
    /// </summary>
    public static class TokenFactory
    {
        public static TokenRequest GetConnectionsRequest()
        {
            return new GetConnectionsRequest();
        }

        public static TokenRequest GetConnectionByUIdRequest(int connectionUId)
        {
            return new GetConnectionByUIdRequest(connectionUId);
        }

        public static TokenRequest GetConnectionByInstallationUIdRequest(int installationUId)
        {
            return new GetConnectionByInstallationUIdRequest(installationUId);
        }

        public static TokenRequest GetNewConnectionRequest()
        {
            return new GetNewConnectionRequest();
        }

        public static TokenRequest SetConnectionsByListRequest(IList<ModbusTcpIpConnection> connections)
        {
            return new SetConnectionsByListRequest(connections);
        }

        /// <summary>
        /// Without an id the edit snapshots every connection, so a revert restores them all.
        /// </summary>
        public static TokenRequest StartEditRequest()
        {
            return new StartEditRequest();
        }

        /// <summary>
        /// With an id only that connection is snapshotted, and a revert restores just it.
        /// </summary>
        public static TokenRequest StartEditRequest(int connectionUId)
        {
            return new StartEditRequest(connectionUId);
        }

        /// <summary>
        /// The strategy decides whether the connection is stored, its new id given back, or the
        /// snapshot restored; the connection is needed to commit and is ignored on revert.
        /// </summary>
        public static TokenRequest StopEditRequest(ModbusTcpIpConnection connection, StopEditRequest.StopStrategies strategy)
        {
            return new StopEditRequest(connection, strategy);
        }
    }
}
