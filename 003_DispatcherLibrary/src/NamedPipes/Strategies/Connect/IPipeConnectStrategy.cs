/*
 * Connect strategy for a pipe stream. CreatePipe builds the stream for a name, and Pipe and
 * PipeName expose it. StartConnection runs the connection under a cancellation token and yields a
 * ConnectionResult. EndConnectionEvent is offered for listeners.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

using Dispatcher.Library.NamedPipes.Params;
using Dispatcher.Library.NamedPipes.Strategies.Connect.Events;

namespace Dispatcher.Library.NamedPipes.Strategies.Connect;

interface IPipeConnectStrategy
{
	PipeStream CreatePipe( string pipeName );

	PipeStream Pipe { get; }
	string PipeName { get; }
	
	Task< ConnectionResult > StartConnection( CancellationToken cancelToken );

	event EventHandler EndConnectionEvent;
}
