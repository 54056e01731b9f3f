/*
 * Lazily created singleton strategy for a pool that serves one client at a time. Only termination
 * matters: the pool gets a new instance and the terminated one is removed, so a listener is ready
 * for the next client.
 */
using System;

namespace Dispatcher.Library.Endpoints.Strategies
{
	internal class ServerWithSingleClientStrategy : IStateChangeStrategy
	{
		#region Singleton

		public static IStateChangeStrategy Instance
		{
			get { return _instance.Value; }
		}

		protected ServerWithSingleClientStrategy()
		{
		}

		private static readonly Lazy<IStateChangeStrategy> _instance
			= new(() => new ServerWithSingleClientStrategy());

		#endregion Singleton

		public void ReactToStateChangeOf(IDispatcherRawEndpoint instance, EndpointState state)
		{
			if (state != EndpointState.Terminated) return;
			
			// The replacement is added before the terminated instance is removed.
			instance.Pool.AddNewInstance();
			instance.Pool.RemoveInstance(instance);
		}
	}
}
