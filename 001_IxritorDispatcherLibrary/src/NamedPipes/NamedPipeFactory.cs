/*
 * Static entry points that build server pools and client instances, turning plain delegates into
 * the data and state strategies the endpoints expect. Each method only constructs the object;
 * nothing runs until the caller calls Run on it with a cancellation token.
 */
namespace Ixritor.Dispatcher.Library.NamedPipes
{
    using System;

    using Ixritor.Dispatcher.Library.Endpoints;
    using Ixritor.Dispatcher.Library.Endpoints.Strategies;
    using Ixritor.Dispatcher.Library.NamedPipes.Interfaces;
    using Ixritor.Dispatcher.Library.NamedPipes.Params;

    /// <summary>
    /// Factory of NamedPipe servers and clients
    /// </summary>
    public class NamedPipeFactory
    {
        /// <summary>
        /// Creates a pool of named pipe servers.
        /// </summary>
        /// <param name="pipeName">The full path of the named pipe server.</param>
        /// <param name="incomingDataStrategy">Strategy to be used when incoming data arrives.</param>
        /// <param name="allowMultipleClients">Whether to allow or not multiple clients.</param>
        /// <returns>The pool of servers.</returns>
        public static INamedPipeServerPool CreateServerPool(
            string pipeName, 
            IIncomingDataStrategy incomingDataStrategy = null,
            bool allowMultipleClients = true) {

            // allowMultipleClients selects which built-in state-change strategy the pool uses. A
            // null data strategy makes the pool fall back to echoing incoming data.
            return new NamedPipeServerPool(pipeName, incomingDataStrategy, allowMultipleClients);
        }

        public static INamedPipeServerPool CreateServerPool(
            string pipeName, 
            Action<IDispatcherRawEndpoint, byte[]> incomingDataAction,
            bool allowMultipleClients = true) {

            // The delegate is wrapped in an ActionDataStrategy, which receives the endpoint and
            // the bytes received.
            return new NamedPipeServerPool(pipeName, new ActionDataStrategy(incomingDataAction), allowMultipleClients);
        }

        public static INamedPipeServerPool CreateServerPool(
            string pipeName, 
            IIncomingDataStrategy incomingDataStrategy, 
            IStateChangeStrategy stateChangeStrategy) {
            // Null strategies here fall back to the pool's defaults: multiple-clients state
            // handling and echoing of incoming data.
            return new NamedPipeServerPool(pipeName, incomingDataStrategy, stateChangeStrategy);
        }

        public static INamedPipeServerPool CreateServerPool(
            string pipeName, 
            Action<IDispatcherRawEndpoint, byte[]> incomingDataAction,
            Action<IDispatcherRawEndpoint, EndpointState> stateChangeAction) {
            // Both delegates are wrapped, so neither of the pool's default strategies applies.
            return new NamedPipeServerPool(pipeName, new ActionDataStrategy(incomingDataAction), new ActionStateStrategy(stateChangeAction));
        }

        public static INamedPipeClientInstance CreateClientInstance(
            string pipeName, 
            IIncomingDataStrategy incomingDataStrategy, 
            IStateChangeStrategy stateChangeStrategy = null,
            INamedPipeClientConnectParams connectParams = null,
            INamedPipeClientPool containerPool = null) {
            // A null connectParams gives the client's connect strategy its default parameters.
            return new NamedPipeClientInstance(pipeName, incomingDataStrategy, stateChangeStrategy, connectParams, containerPool);
        }

        public static INamedPipeClientInstance CreateClientInstance(
            string pipeName, 
            Action<IDispatcherRawEndpoint, byte[]> incomingDataAction,
            Action<IDispatcherRawEndpoint, EndpointState> stateChangeAction = null,
            INamedPipeClientConnectParams connectParams = null,
            INamedPipeClientPool containerPool = null) {
            // The state delegate is wrapped even when it is null, so the client always gets an
            // ActionStateStrategy.
            return new NamedPipeClientInstance(
                pipeName, 
                new ActionDataStrategy(incomingDataAction), 
                new ActionStateStrategy(stateChangeAction),
                connectParams,
                containerPool);
        }
    }
}
