/*
 * States reported by an endpoint and the events it raises on state change or incoming data.
 */
using System;

namespace Ixritor.Dispatcher.Library.Endpoints
{
	/// <summary>
	/// DefaultClientSubscriber treats the last three values alike, as a failure that may trigger a
	/// retry.
	/// </summary>
	public enum EndpointState
	{
		WaitingForConnection,
		ConnectedAndRunning,
		Terminated,
		ErrorCreatingEndpoint,
		EndpointNotCreated
	}
	public interface IDispatcherBaseEndpoint
	{
		string EndpointName { get; }
		EndpointState State { get; }
		event EventHandler StateChangeEvent;
		event EventHandler IncomingDataEvent;
	}
}
