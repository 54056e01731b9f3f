using System;
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Common;

namespace Ixritor.Dispatcher.Library.NamedPipes.Interfaces
{
	/// <summary>
	/// INamedPipeInstance only wraps PipeStream object and events for a single Thread / process pair.
	/// They are actually used to either instantiate PipeClient objects or PipeServer objects.
	/// </summary>
	public interface INamedPipeInstance : IDispatcherRawEndpoint, IDisposable
	{
		string PipeName { get; }
		/// <summary>
		/// Tells apart instances that share the same pipe name.
		/// </summary>
		int InstanceNumber { get; }
	}
}
