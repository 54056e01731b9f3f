/*
 * Defines the endpoint model. A base endpoint has a name, a state and two events. A raw endpoint
 * adds text and byte sends, both synchronous and Task-based, plus a link back to its pool. A pool
 * has a settable name and adds and removes raw endpoint instances.
 */
using System;
using System.Threading.Tasks;

using Dispatcher.Library.Common;

namespace Dispatcher.Library.Endpoints;

public enum EndpointState
{
	WaitingForConnection,
	ConnectedAndRunning,
	Terminated,
	ErrorCreatingEndpoint,
	EndpointNotCreated,
}

public interface IDispatcherBaseEndpoint
{
	string EndpointName { get; }
	EndpointState State { get; }

	event EventHandler StateChangeEvent;
	event EventHandler IncomingDataEvent;
}

public interface IDispatcherRawEndpoint : IDispatcherBaseEndpoint , IRunnable<EndpointState>
{
	void Send( string data );
	void Send( byte[] bytes );
	Task SendAsync( string data );
	Task SendAsync( byte[] bytes );

	/// <summary>
	/// The pool this endpoint instance belongs to.
	/// </summary>
	IRawEndpointPool Pool { get; }
}

public interface IRawEndpointPool : IRunnable
{
	string PoolName { get; set; }

	IDispatcherRawEndpoint AddNewInstance();
	void RemoveInstance( IDispatcherRawEndpoint instance );
}

public interface IRawEndpointServerPool : IRawEndpointPool
{
	string EndpointName { get; }
}
