/*
 * Error event data tagged with a pipe client name. The exception itself is reduced to
 * ExceptionHappened.
 */
using System;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

internal class NamedPipeErrorArgs : DispatcherErrorArgs, INamedPipeEventArgs
{
    public string ClientName { get; private set; }

    public NamedPipeErrorArgs(string clientName, Exception e)
        : base(e)
    {
        ClientName = clientName;
    }
}
