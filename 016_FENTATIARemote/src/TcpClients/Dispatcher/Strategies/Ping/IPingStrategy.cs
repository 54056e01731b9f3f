/*
 * Contract to start and stop a client's pinging.
 */
namespace FENTATIA.Remote.TcpClients.Dispatcher.Strategies.Ping
{
    interface IPingStrategy
    {
        void StartPinging();
        void StopPinging();
    }
}
