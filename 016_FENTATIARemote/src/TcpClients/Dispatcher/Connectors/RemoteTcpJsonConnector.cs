/*
 * Plain TCP connector that reports incoming data as parsed JSON messages, wrapped with the cached
 * host address and port. Its default constants name loopback and port 10002, beside the byte
 * connector's 10000.
 */
using System.Net.Sockets;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Connectors;

internal class RemoteTcpJsonConnector : RemoteTcpBaseConnector, IRemoteTcpJsonConnector
{
    public static class DefaultValues
    {
        public const string RemoteIp = "localhost"; // loopback
        public const int StandardPort = 10002;
    }

    public DispatcherDataReceiveArgs GetDataReceivedEventArgs(IMessage incomingMsg)
    {
        return new RemoteDataReceiveArgs(HostAddress, HostPort, incomingMsg);
    }
}
