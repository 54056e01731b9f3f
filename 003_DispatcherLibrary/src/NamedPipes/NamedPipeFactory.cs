/*
 * Public way to build named pipe servers and clients, whose concrete classes are internal. Server
 * pools are Windows-only and come in two pairs. One pair takes a multiple-clients flag and the
 * other takes an explicit state strategy. Each pair has a strategy form and a delegate form, and
 * the delegate form wraps the actions in ActionDataStrategy and ActionStateStrategy. Client
 * instances follow the same strategy-or-delegate split and pass the connect params and pool
 * through unchanged.
 */
using System;
using System.Runtime.Versioning;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Strategies;
using Dispatcher.Library.NamedPipes.Interfaces;
using Dispatcher.Library.NamedPipes.Params;

namespace Dispatcher.Library.NamedPipes {
    public class NamedPipeFactory
    {
        #region Server

        /// <summary>
        /// A null data strategy makes the pool fall back to EchoDataStrategy.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public static INamedPipeServerPool CreateServerPool(string pipeName, IIncomingDataStrategy? incomingDataStrategy = null, bool allowMultipleClients = true) {
            return new NamedPipeServerPool(pipeName, incomingDataStrategy, allowMultipleClients);
        }

        [SupportedOSPlatform("windows")]
        public static INamedPipeServerPool CreateServerPool(string pipeName, Action<IDispatcherRawEndpoint, byte[]> incomingDataAction, bool allowMultipleClients = true) {
            return new NamedPipeServerPool(pipeName, new ActionDataStrategy(incomingDataAction), allowMultipleClients);
        }

        [SupportedOSPlatform("windows")]
        public static INamedPipeServerPool CreateServerPool(string pipeName,
          IIncomingDataStrategy incomingDataStrategy,
          IStateChangeStrategy stateChangeStrategy) {
            // Giving a state strategy selects the pool constructor that takes it, instead of the
            // one that takes the flag.
            return new NamedPipeServerPool(pipeName, incomingDataStrategy, stateChangeStrategy);
        }

        [SupportedOSPlatform("windows")]
        public static INamedPipeServerPool CreateServerPool(string pipeName,
          Action<IDispatcherRawEndpoint, byte[]> incomingDataAction,
          Action<IDispatcherRawEndpoint, EndpointState> stateChangeAction) {
            return new NamedPipeServerPool(pipeName,
              new ActionDataStrategy(incomingDataAction),
              new ActionStateStrategy(stateChangeAction));
        }

        #endregion

        #region Client

        public static INamedPipeClientInstance CreateClientInstance(
          string pipeName,
          IIncomingDataStrategy incomingDataStrategy,
          IStateChangeStrategy? stateChangeStrategy = null,
          INamedPipeClientConnectParams? connectParams = null,
          INamedPipeClientPool? containerPool = null) {
            return new NamedPipeClientInstance(pipeName, incomingDataStrategy, stateChangeStrategy, connectParams, containerPool);
        }

        public static INamedPipeClientInstance CreateClientInstance(
          string pipeName, Action<IDispatcherRawEndpoint, byte[]> incomingDataAction,
          Action<IDispatcherRawEndpoint, EndpointState>? stateChangeAction = null,
          INamedPipeClientConnectParams? connectParams = null, 
          INamedPipeClientPool? containerPool = null) {
            // A null stateChangeAction is still wrapped, so the instance never receives a null
            // state strategy from this overload.
            return new NamedPipeClientInstance(pipeName, new ActionDataStrategy(incomingDataAction), new ActionStateStrategy(stateChangeAction), connectParams, containerPool);
        }

        #endregion

    }
}
