using System.Collections.Generic;

namespace FENTATIA.Model.Management.Modbus.Master.Connections.Tokens.Request
{
    public class GetConnectionsRequest : TokenRequest
    {
    }

    public class GetConnectionByUIdRequest : TokenRequest
    {
        public GetConnectionByUIdRequest(int connectionUId)
        {
            ConnectionUId = connectionUId;
        }

        public int ConnectionUId { get; }
    }

    /// <summary>Asks for the connection of an installation element (the TCP/IP master module).</summary>
    public class GetConnectionByInstallationUIdRequest : TokenRequest
    {
        public GetConnectionByInstallationUIdRequest(int installationUId)
        {
            InstallationUId = installationUId;
        }

        public int InstallationUId { get; }
    }

    /// <summary>Asks for a new connection with the next free id, added when its edit is committed.</summary>
    public class GetNewConnectionRequest : TokenRequest
    {
    }

    /// <summary>Replaces every connection with the list (a project being loaded).</summary>
    public class SetConnectionsByListRequest : TokenRequest
    {
        public SetConnectionsByListRequest(IList<ModbusTcpIpConnection> connections)
        {
            Connections = connections;
        }

        public IList<ModbusTcpIpConnection> Connections { get; }
    }

    /// <summary>Opens an edit of all connections, or of one when its id is given.</summary>
    public class StartEditRequest : TokenRequest
    {
        public StartEditRequest(int? connectionUId = null)
        {
            ConnectionUId = connectionUId;
        }

        public int? ConnectionUId { get; }
    }

    /// <summary>Closes the edit, keeping the edited connection or going back to the state at the start.</summary>
    public class StopEditRequest : TokenRequest
    {
        public enum StopStrategies
        {
            /// <summary>The connection (a new one) is stored.</summary>
            CommitAndStopEdit,

            /// <summary>The connection is not stored; a new one gives its id back.</summary>
            PlainStopEdit,

            /// <summary>The stored connection of that id is replaced by the edited one.</summary>
            REPLACE_SNAPSHOT,

            /// <summary>The connections go back to what they were when the edit started.</summary>
            REVERT
        }

        public StopEditRequest(ModbusTcpIpConnection connection, StopStrategies strategy)
        {
            Connection = connection;
            Strategy = strategy;
        }

        public ModbusTcpIpConnection Connection { get; }

        public StopStrategies Strategy { get; }
    }
}
