/*
 * Adapts a delegate into an incoming-data strategy, passing each received byte array and its
 * endpoint to it. A null delegate makes incoming data be ignored.
 */
using System;

namespace Dispatcher.Library.Endpoints.Strategies
{
	public class ActionDataStrategy : IIncomingDataStrategy
	{
		private readonly Action<IDispatcherRawEndpoint, byte[]> _incomingDataAction;

		public ActionDataStrategy(Action<IDispatcherRawEndpoint, byte[]> incomingDataAction)
		{
			_incomingDataAction = incomingDataAction;
		}
		
		public void ManageIncomingDataFrom(IDispatcherRawEndpoint instance, byte[] dataBytes)
		{
			_incomingDataAction?.Invoke(instance, dataBytes);
		}
	}
}
