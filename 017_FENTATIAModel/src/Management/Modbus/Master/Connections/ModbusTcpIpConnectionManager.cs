/*
 * Holds the project's Modbus TCP/IP connections in a singleton and answers token requests about
 * them. Ids come from a shared helper: a new connection takes the next id at once, a loaded list
 * reports each of its ids to the helper, and an abandoned new connection gives its id back. A
 * start request snapshots copies of the connections, and a stop request commits, discards or
 * restores them by its strategy. The snapshot is cleared after every stop.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Management.Modbus.Master.Connections.Tokens.Request;

namespace FENTATIA.Model.Management.Modbus.Master.Connections
{
    /// <summary>
    /// The Modbus TCP/IP connections of the project (one per TCP/IP master module), each with its
    /// own id. Changes are made in an edit: a new connection is stored only when its edit is
    /// committed, and an edit can be reverted to the connections as they were when it started.
    /// </summary>
    public class ModbusTcpIpConnectionManager : Manager
    {
        /// <summary>The Modbus TCP port a new connection starts with.</summary>
        private const int ModbusTcpPort = 502;

        /// <summary>
        /// Reads hand out these objects by reference, so changing a returned connection changes the
        /// stored one.
        /// </summary>
        private readonly List<ModbusTcpIpConnection> _connections = new List<ModbusTcpIpConnection>();
        /// <summary>
        /// Copies taken when an edit starts, of all connections or just the one asked for; null
        /// outside an edit.
        /// </summary>
        private List<ModbusTcpIpConnection> _snapshot;

        private ModbusTcpIpConnectionManager()
        {
        }

        public static ModbusTcpIpConnectionManager Instance { get; } = new ModbusTcpIpConnectionManager();

        private static ModbusTcpIpConnectionManagerUIdHelper UIdHelper => ModbusTcpIpConnectionManagerUIdHelper.Instance;

        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            switch (token)
            {
                case GetConnectionsRequest getConnections:
                    return new GetConnectionsResponse(getConnections, _connections.ToList());
                case GetConnectionByUIdRequest byUId:
                    // Gives the stored instance itself, or null when no connection has that id.
                    return new GetConnectionByUIdResponse(byUId, _connections.FirstOrDefault(c => c.ConnectionUId == byUId.ConnectionUId));
                case GetConnectionByInstallationUIdRequest byInstallationUId:
                    return new GetConnectionByInstallationUIdResponse(byInstallationUId,
                        _connections.FirstOrDefault(c => c.InstallationUId == byInstallationUId.InstallationUId));
                case GetNewConnectionRequest newConnection:
                    // Not stored: it takes the next id and port 502 and is kept only if a later
                    // stop request commits it.
                    return new GetNewConnectionResponse(newConnection, new ModbusTcpIpConnection(UIdHelper.GetNextId()) { IpPort = ModbusTcpPort });
                case SetConnectionsByListRequest setList:
                    SetConnections(setList.Connections);
                    return null;
                case StartEditRequest startEdit:
                    // With no id every connection is copied; with an id only that one, so a revert
                    // restores just it.
                    _snapshot = _connections.Where(c => !startEdit.ConnectionUId.HasValue || c.ConnectionUId == startEdit.ConnectionUId)
                        .Select(Copy).ToList();
                    return null;
                case StopEditRequest stopEdit:
                    StopEdit(stopEdit);
                    return null;
                default:
                    return null;
            }
        }

        protected override void OnReset()
        {
            _connections.Clear();
            _snapshot = null;
            UIdHelper.Reset();
        }

        private void SetConnections(IEnumerable<ModbusTcpIpConnection> connections)
        {
            _connections.Clear();
            // A null list just clears the connections.
            foreach (var connection in connections ?? Enumerable.Empty<ModbusTcpIpConnection>())
            {
                // Called once per loaded connection, before it is added, so the helper sees every
                // id in the list.
                UIdHelper.ResumeId(connection.ConnectionUId);
                _connections.Add(connection);
            }
        }

        private void StopEdit(StopEditRequest request)
        {
            var connection = request.Connection;
            switch (request.Strategy)
            {
                case StopEditRequest.StopStrategies.CommitAndStopEdit:
                case StopEditRequest.StopStrategies.REPLACE_SNAPSHOT:
                    // Both strategies store the given connection in place of any with its id: a
                    // new connection is added, an existing one replaced.
                    _connections.RemoveAll(c => c.ConnectionUId == connection.ConnectionUId);
                    _connections.Add(connection);
                    break;
                case StopEditRequest.StopStrategies.PlainStopEdit:
                    // A new connection that is not stored gives its id back.
                    if (connection != null && _connections.All(c => c.ConnectionUId != connection.ConnectionUId))
                    {
                        // The helper's last issued id is given back; stopping an edit of a
                        // connection already stored leaves the ids alone.
                        UIdHelper.ResetLastId();
                    }
                    break;
                case StopEditRequest.StopStrategies.REVERT:
                    // Each saved copy replaces the current connection with its id, and a
                    // connection deleted during the edit is put back; connections added during the
                    // edit stay. With no snapshot nothing changes.
                    foreach (var saved in _snapshot ?? new List<ModbusTcpIpConnection>())
                    {
                        _connections.RemoveAll(c => c.ConnectionUId == saved.ConnectionUId);
                        _connections.Add(saved);
                    }
                    break;
            }
            // Every strategy ends the edit, so a second stop without a new start reverts nothing.
            _snapshot = null;
        }

        /// <summary>
        /// Copies the listed settings into a new object with the same id, so later edits to a
        /// stored connection do not reach the snapshot.
        /// </summary>
        private static ModbusTcpIpConnection Copy(ModbusTcpIpConnection connection)
        {
            return new ModbusTcpIpConnection(connection.ConnectionUId)
            {
                InstallationUId = connection.InstallationUId,
                Name = connection.Name,
                IpAddress = connection.IpAddress,
                IpPort = connection.IpPort,
                ResponseWordOrder = connection.ResponseWordOrder,
                ResponseTimeout = connection.ResponseTimeout,
                RequestInterval = connection.RequestInterval,
                WriteOneWordRemap = connection.WriteOneWordRemap,
                WriteTwoWordRemap = connection.WriteTwoWordRemap,
                WriteFourWordRemap = connection.WriteFourWordRemap,
                ReadOneWordRemap = connection.ReadOneWordRemap,
                ReadTwoWordRemap = connection.ReadTwoWordRemap,
                ReadFourWordRemap = connection.ReadFourWordRemap
            };
        }
    }
}
