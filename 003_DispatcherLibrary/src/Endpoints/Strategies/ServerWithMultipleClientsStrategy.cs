/*
 * Lazily created singleton strategy for a pool that serves many clients at once. Each time an
 * instance connects, the pool gets a fresh instance to accept the next client. A terminated
 * instance is removed from the pool.
 */
using System;

namespace Dispatcher.Library.Endpoints.Strategies
{
	internal class ServerWithMultipleClientsStrategy : IStateChangeStrategy
	{
		#region Singleton

		public static IStateChangeStrategy Instance
		{
			get { return _instance.Value; }
		}

		protected ServerWithMultipleClientsStrategy()
		{
		}

		private static readonly Lazy<IStateChangeStrategy> _instance
			= new Lazy<IStateChangeStrategy>(() => new ServerWithMultipleClientsStrategy());

		#endregion Singleton

		public void ReactToStateChangeOf(IDispatcherRawEndpoint instance, EndpointState state)
		{
			// Every other state is ignored.
			switch (state)
			{
				case EndpointState.ConnectedAndRunning:
					instance.Pool.AddNewInstance();

					break;
				case EndpointState.Terminated:
					instance.Pool.RemoveInstance(instance);
					
					break;
			}
		}
	}
}
