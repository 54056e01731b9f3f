/*
 * Turns endpoint state changes in the client's listener pool into client core callbacks, and adds
 * or removes pool instances after each disconnect or fault.
 */
using Ixritor.Dispatcher.Library.Cores;
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Endpoints.Strategies;

namespace Ixritor.Dispatcher.Library.Cores.Strategies
{
    class ClientCoreListenStrategy : IStateChangeStrategy
    {
        private readonly IInternalClientCore ClientCore;

        public ClientCoreListenStrategy(IInternalClientCore clientCore)
        {
            ClientCore = clientCore;
        }

        public void ReactToStateChangeOf(IDispatcherRawEndpoint instance, EndpointState state)
        {
            // States not listed here cause no action.
            switch (state)
            {
                case EndpointState.ConnectedAndRunning:
                    ClientCore.OnEndpointConnected();
                    break;

                // The core's own handler resubscribes or raises a stop first. After that, the pool
                // instance is replaced or only removed, depending on AutoReconnect.
                case EndpointState.Terminated:
                    ClientCore.OnEndpointDisconnected();
                    AllowAnotherConnectionOrDie(instance);
                    break;

                case EndpointState.EndpointNotCreated:
                case EndpointState.ErrorCreatingEndpoint:
                    ClientCore.OnEndpointFault();
                    AllowAnotherConnectionOrDie(instance);
                    break;
            }
        }

        private void AllowAnotherConnectionOrDie(IDispatcherRawEndpoint instance)
        {
            // With AutoReconnect a new instance is added before the ended one is removed, so the
            // pool gains its replacement before losing the old one. Without it the ended instance
            // is only removed.
            if (!ClientCore.AutoReconnect)
            {
                instance.Pool.RemoveInstance(instance);
            }
            else
            {
                instance.Pool.AddNewInstance();
                instance.Pool.RemoveInstance(instance);
            }
        }
    }
}
