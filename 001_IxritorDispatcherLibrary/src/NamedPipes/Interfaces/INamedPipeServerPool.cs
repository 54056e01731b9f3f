/*
 * Named pipe server pool that combines the pipe pool, the server pool contract and disposal.
 */
using Ixritor.Dispatcher.Library.Endpoints;
using System;

namespace Ixritor.Dispatcher.Library.NamedPipes.Interfaces
{
	public interface INamedPipeServerPool : INamedPipePool, IRawEndpointServerPool, IDisposable
	{
		string PipeName { get; }
	}
}
