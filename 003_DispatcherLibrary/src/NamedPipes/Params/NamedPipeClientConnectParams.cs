/*
 * Client connect defaults: a negative NumRetries means unlimited retries, and each attempt times
 * out after 5000 ms.
 */
using Dispatcher.Library.Json.Messages;

namespace Dispatcher.Library.NamedPipes.Params
{
    public class NamedPipeClientConnectParams : INamedPipeClientConnectParams
    {
        public int NumRetries { get; set; } = -1;
        public int ConnectTimeoutMs { get; set; } = 5000;
    }
}
