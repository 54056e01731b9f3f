/*
 * Turns endpoint state changes into calls on the client core. On termination or failure it also
 * asks the endpoint's pool either to drop the endpoint or to replace it, depending on the core's
 * AutoReconnect setting. Other states are ignored.
 */
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Strategies;

namespace Dispatcher.Library.Cores.Strategies
{
    internal class ClientCoreListenStrategy : IStateChangeStrategy
    {
        readonly IInternalClientCore ClientCore;

        public ClientCoreListenStrategy(IInternalClientCore clientCore)
        {
            ClientCore = clientCore;
        }

        public void ReactToStateChangeOf(IDispatcherRawEndpoint instance, EndpointState state)
        {
            switch (state)
            {
                case EndpointState.ConnectedAndRunning:
                    ClientCore.OnEndpointConnected();
                    break;

                case EndpointState.Terminated:
                    ClientCore.OnEndpointDisconnected();
                    AllowAnotherConnectionOrDie(instance);
                    break;

                case EndpointState.ErrorCreatingEndpoint:
                case EndpointState.EndpointNotCreated:
                    ClientCore.OnEndpointFault();
                    AllowAnotherConnectionOrDie(instance);
                    break;
            }
        }

        /// <summary>
        /// With AutoReconnect on, a new instance is added before the ended one is removed, so the
        /// pool is not left without a listener for a moment. With it off, the ended instance is
        /// removed and nothing replaces it.
        /// </summary>
        private void AllowAnotherConnectionOrDie(IDispatcherRawEndpoint instance)
        {
            if (!ClientCore.AutoReconnect)
                instance.Pool.RemoveInstance(instance);
            else
            {
                instance.Pool.AddNewInstance();
                instance.Pool.RemoveInstance(instance);
            }
        }
    }
}
