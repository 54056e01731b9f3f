/*
 * Holds the client retry count and the per-attempt connect timeout that ClientPipeConnectStrategy
 * reads, and decrements, while connecting.
 */
namespace Ixritor.Dispatcher.Library.NamedPipes.Params
{
    public class NamedPipeClientConnectParams : INamedPipeClientConnectParams
    {
        public int NumRetries { get; set; } = -1; // -1 means infinite
        public int ConnectTimeoutMs { get; set; } = 5000; // 5000 = 5s
    }
}
