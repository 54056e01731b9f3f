/*
 * Plain TCP connector that hands incoming data on as raw byte arrays. Its constants name loopback
 * and port 10000 as defaults, and connection handling comes from the base connector.
 */
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Connectors;

internal class RemoteTcpByteConnector : RemoteTcpBaseConnector, IRemoteTcpByteConnector
{
    public static class DefaultValues
    {
        public const string RemoteIp = "localhost"; // loopback
        public const int StandardPort = 10000;
    }

    public RemoteByteReceiveArgs GetDataReceivedEventArgs(byte[] incomingMsg)
    {
        return new RemoteByteReceiveArgs(HostAddress, HostPort, incomingMsg);
    }
}
