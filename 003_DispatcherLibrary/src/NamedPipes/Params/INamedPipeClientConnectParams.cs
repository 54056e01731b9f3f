/*
 * Connection settings for a pipe client: a timeout in milliseconds and a number of retries.
 */
using Dispatcher.Library.Endpoints.Strategies;
using Dispatcher.Library.NamedPipes.Strategies.NewInstance;

namespace Dispatcher.Library.NamedPipes.Params;

public interface INamedPipeClientConnectParams
{
	int ConnectTimeoutMs { get; set; }
	int NumRetries { get; set; }
}
