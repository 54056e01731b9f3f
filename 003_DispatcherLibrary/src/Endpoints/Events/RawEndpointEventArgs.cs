/*
 * Base event data that identifies which raw endpoint raised the event.
 */
using System;

namespace Dispatcher.Library.Endpoints.Events
{
	internal class RawEndpointEventArgs : EventArgs
	{
		public IDispatcherRawEndpoint Instance { get; private set; }

		public RawEndpointEventArgs(IDispatcherRawEndpoint instance)
		{
			Instance = instance;
		}
	}
}
