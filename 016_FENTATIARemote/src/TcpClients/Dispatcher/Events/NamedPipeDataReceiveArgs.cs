/*
 * Received-message event data tagged with the name of the pipe client that sent it.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

internal class NamedPipeDataReceiveArgs : DispatcherDataReceiveArgs, INamedPipeEventArgs
{
    public string ClientName { get; private set; }

    public NamedPipeDataReceiveArgs(string clientName, IMessage msg)
        : base(msg)
    {
        ClientName = clientName;
    }
}
