/*
 * Adapts a delegate into a state-change strategy, passing each endpoint and its new state to it. A
 * null delegate makes state changes be ignored.
 */
using System;

namespace Dispatcher.Library.Endpoints.Strategies
{
	public class ActionStateStrategy : IStateChangeStrategy
	{
		private readonly Action<IDispatcherRawEndpoint, EndpointState> _stateChangeAction;

		public ActionStateStrategy(Action<IDispatcherRawEndpoint, EndpointState> stateChangeAction)
		{
			_stateChangeAction = stateChangeAction;
		}

		public void ReactToStateChangeOf(IDispatcherRawEndpoint instance, EndpointState state)
		{
			_stateChangeAction?.Invoke(instance, state);
		}
	}
}
