/*
 * Carries one received JSON message. Unlike the connect and error args, it does not derive from
 * EventArgs.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

public class DispatcherDataReceiveArgs
{
    public IMessage Message { get; private set; }

    public DispatcherDataReceiveArgs(IMessage msg)
    {
        Message = msg;
    }
}
