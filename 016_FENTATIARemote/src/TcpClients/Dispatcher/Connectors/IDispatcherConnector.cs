/*
 * Abstracts the transport under a dispatcher client: connect and disconnect, liveness checks,
 * sending and fetching raw bytes, and factories for the connect, disconnect, error and
 * data-received event arguments the client raises. GetAvailableBytes returns whether bytes were
 * read, with the bytes in its out buffer.
 */
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Connectors
{
    interface IDispatcherConnector<MsgType, DataReceiveType>
    {
        void Connect();
        void Disconnect();

        bool Connected { get; }
        bool ConnectionStillActive();

        bool GetAvailableBytes(out byte[] buffer);
        void Send(byte[] buffer);

        string HostDescription { get; }

        DispatcherConnectArgs GetConnectedEventArgs();
        DispatcherDisconnectArgs GetDisconnectedEventArgs(DispatcherClientError disconnectReason);
        DispatcherErrorArgs GetConnectionErrorEventArgs(System.Exception e);
        DataReceiveType GetDataReceivedEventArgs(MsgType incomingMsg);
    }
}
