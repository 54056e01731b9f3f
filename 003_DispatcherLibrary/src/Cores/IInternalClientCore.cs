/*
 * Internal client core that combines the public core, external run control and message sending,
 * and adds callbacks for endpoint connect, disconnect and fault and for a client stop request.
 */
using Dispatcher.Library.Common;
using Dispatcher.Library.MessageHelpers;

namespace Dispatcher.Library.Cores;

internal interface IInternalClientCore : IDispatcherClientCore , IExternallyRunnable , IMessageSenderWrapper
{
	void OnEndpointConnected();
	void OnEndpointDisconnected();
	void OnEndpointFault();
	void OnClientStopRequest();
}
