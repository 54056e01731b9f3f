/*
 * Event-argument contract exposing the connecting client's name.
 */
namespace FENTATIA.Remote.TcpClients.Dispatcher.Events
{
    interface INamedPipeEventArgs
    {
        string ClientName { get; }
    }
}
