/*
 * Connect event data tagged with the name of the pipe client it concerns.
 */
namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

internal class NamedPipeConnectArgs : DispatcherConnectArgs, INamedPipeEventArgs
{
    public string ClientName { get; private set; }

    public NamedPipeConnectArgs(string clientName, DispatcherClientState state)
        : base(state)
    {
        ClientName = clientName;
    }
}
