using System.Net;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Connectors;

/// <summary>
/// A connector to a remote host: the address and port it connects to, and the ones it is connected to.
/// </summary>
internal interface IRemoteTcpBaseConnector
{
    string RemoteIp { get; set; }

    int Port { get; set; }

    IPAddress HostAddress { get; }

    int HostPort { get; }
}

internal interface IRemoteTcpJsonConnector : IRemoteTcpBaseConnector, IDispatcherConnector<IMessage, DispatcherDataReceiveArgs>
{
}

internal interface IRemoteTcpByteConnector : IRemoteTcpBaseConnector, IDispatcherConnector<byte[], RemoteByteReceiveArgs>
{
}
