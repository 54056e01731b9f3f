/*
 * Byte-message dispatcher client contract that adds a remote connect call and the host address.
 */
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Remote.TcpClients.Dispatcher
{
    public interface IRemoteDispatcherByteClient : IDispatcherClient<byte[], RemoteByteReceiveArgs>
    {
        void Connect(string remoteIp, int? remotePort = null);
        string HostAddress { get; }
    }
}
