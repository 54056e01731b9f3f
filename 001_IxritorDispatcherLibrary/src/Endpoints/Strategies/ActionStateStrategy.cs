/*
 * Adapts plain delegates to the incoming-data and state-change strategy interfaces, so a caller
 * can pass a lambda instead of writing a strategy class.
 */
using System;

namespace Ixritor.Dispatcher.Library.Endpoints.Strategies
{
    public class ActionDataStrategy : IIncomingDataStrategy
    {
        private readonly Action<IDispatcherRawEndpoint, Byte[]> _incomingDataAction;

        public ActionDataStrategy(Action<IDispatcherRawEndpoint, Byte[]> incomingDataAction)
        {
            _incomingDataAction = incomingDataAction;
        }

        public void ManageIncomingDataFrom(IDispatcherRawEndpoint instance, byte[] dataBytes)
        {
            // The null-conditional call makes a strategy built with a null delegate ignore
            // incoming data instead of throwing.
            _incomingDataAction?.Invoke(instance, dataBytes);
        }
    }

    public class ActionStateStrategy : IStateChangeStrategy
    {
        private readonly Action<IDispatcherRawEndpoint, EndpointState> _stateChangeAction;

        public ActionStateStrategy(Action<IDispatcherRawEndpoint, EndpointState> stateChangeAction)
        {
            _stateChangeAction = stateChangeAction;
        }

        public void ReactToStateChangeOf(IDispatcherRawEndpoint instance, EndpointState state)
        {
            // In the same way, a null delegate turns state changes into a no-op.
            _stateChangeAction?.Invoke(instance, state);
        }
    }
}
