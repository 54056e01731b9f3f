/*
 * Base connection event data that holds only the client state. The disconnect, named-pipe and
 * remote variants extend it.
 */
using System;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

public class DispatcherConnectArgs : EventArgs
{
    public DispatcherClientState State { get; private set; }

    public DispatcherConnectArgs(DispatcherClientState state)
    {
        State = state;
    }
}
