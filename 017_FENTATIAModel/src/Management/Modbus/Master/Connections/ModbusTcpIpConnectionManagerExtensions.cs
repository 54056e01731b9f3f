/*
 * Gives ModbusTcpIpConnectionManager one typed call per request kind. Each method builds a request
 * token with TokenFactory and hands it to manager.ProcessToken, so all real work happens in the
 * manager. The query methods cast the reply with as, so when ProcessToken returns some other
 * TokenResponse type they return null instead of throwing. The set and edit methods return the raw
 * TokenResponse unchanged.
 */
using System.Collections.Generic;
using FENTATIA.Extensions;
using FENTATIA.Model.Interfaces;


namespace FENTATIA.Model.Management.Modbus.Master.Connections
{
    #region GetConnectionByInstallationUIdRequest
    public static class ModbusTcpIpConnectionManagerExtensions
    {
        public static GetConnectionByInstallationUIdResponse ProcessGetConnectionByInstallationUId(this ModbusTcpIpConnectionManager manager,
            int installationUId)
        {
            var token = TokenFactory.GetConnectionByInstallationUIdRequest(installationUId);
            return manager.ProcessToken(token) as GetConnectionByInstallationUIdResponse;
        }
        /// <summary>
        /// The argument is passed unchanged to GetConnectionByUIdRequest as the identifier to look
        /// up.
        /// </summary>
        public static GetConnectionByUIdResponse ProcessGetConnectionByUId(this ModbusTcpIpConnectionManager manager,
            int installationUId)
        {
            var token = TokenFactory.GetConnectionByUIdRequest(installationUId);
            return manager.ProcessToken(token) as GetConnectionByUIdResponse;
        }
        public static GetConnectionsResponse ProcessGetConnections(this ModbusTcpIpConnectionManager manager)
        {
            var token = TokenFactory.GetConnectionsRequest();
            return manager.ProcessToken(token) as GetConnectionsResponse;
        }
        public static GetNewConnectionResponse ProcessGetNewConnection(this ModbusTcpIpConnectionManager manager)
        {
            var token = TokenFactory.GetNewConnectionRequest();
            return manager.ProcessToken(token) as GetNewConnectionResponse;
        }
        public static TokenResponse ProcessSetConnectionsByList(this ModbusTcpIpConnectionManager manager, IList<ModbusTcpIpConnection> modbusTcpIpConnections)
        {
            return manager.ProcessToken(TokenFactory.SetConnectionsByListRequest(modbusTcpIpConnections));
        }

        /// <summary>
        /// There are two overloads: this one builds a StartEditRequest without a connection id, and
        /// the next one builds it for a single connectionUId. What each scope means is decided by
        /// the manager when it processes the token.
        /// </summary>
        public static TokenResponse ProcessStartEdit(this ModbusTcpIpConnectionManager manager)
        {
            return manager.ProcessToken(TokenFactory.StartEditRequest());
        }
        public static TokenResponse ProcessStartEdit(this ModbusTcpIpConnectionManager manager, int connectionUId)
        {
            return manager.ProcessToken(TokenFactory.StartEditRequest(connectionUId));
        }
        /// <summary>
        /// stopStrategy is one of the StopEditRequest.StopStrategies values and travels inside the
        /// token together with the edited connection.
        /// </summary>
        public static TokenResponse ProcessStopEdit(this ModbusTcpIpConnectionManager manager,
            ModbusTcpIpConnection modbusTcpIpConnection,
            Tokens.Request.StopEditRequest.StopStrategies stopStrategy)
        {
            return manager.ProcessToken(TokenFactory.StopEditRequest(modbusTcpIpConnection, stopStrategy));
        }
    }
    #endregion

}
