using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Remote.TcpClients.Dispatcher
{
    /// <summary>
    /// The plain TCP client to the controller, as the program's screens and managers use it.
    /// </summary>
    public interface IRemoteDispatcherClient : IRemoteDispatcherJsonClient
    {
        /// <summary>
        /// Stops the keep-alive pings while the controller cannot answer (firmware upgrade and reboot).
        /// </summary>
        void PausePing();

        /// <summary>
        /// Starts the keep-alive pings again, when the client is connected.
        /// </summary>
        void ResumePing();
    }

    public interface IRemoteDispatcherJsonClient : IDispatcherJsonClient
    {
        /// <summary>
        /// When remotePort is left out it is null, and the port is chosen by the implementation.
        /// </summary>
        void Connect(string remoteIp, int? remotePort = default);
        string HostAddress { get; }
    }

    public interface IRemoteDispatcherTlsClient : IRemoteDispatcherJsonClient
    {
        /// <summary>
        /// Has a public setter, so it can be replaced at runtime.
        /// </summary>
        byte[] PreSharedKey { get; set; }
    }
}
