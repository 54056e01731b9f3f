/*
 * Adds a Connect method that takes a client name and falls back to a fixed default name.
 */
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Remote.TcpClients.Dispatcher
{
    public interface IInterProcessDispatcherClient : IDispatcherJsonClient
    {
        void Connect(string clientName = "UwpTool_V9");
    }
}
