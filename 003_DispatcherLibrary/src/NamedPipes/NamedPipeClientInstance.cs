/*
 * Named pipe endpoint that connects as a client. It passes its settings to the shared base class
 * along with a ClientPipeConnectStrategy built from the connect params, and that strategy supplies
 * defaults when the params are null. The container pool is optional, so an instance can run on its
 * own.
 */
using System;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Strategies;
using Dispatcher.Library.NamedPipes.Interfaces;
using Dispatcher.Library.NamedPipes.Params;
using Dispatcher.Library.NamedPipes.Strategies.Connect;

namespace Dispatcher.Library.NamedPipes
{

    internal class NamedPipeClientInstance
        : NamedPipeAbstractInstance, INamedPipeClientInstance
    {
        /// <summary>
        ///   Constructor as a client for a named pipe 
        /// </summary>
        public NamedPipeClientInstance(
          string pipeName,
          IIncomingDataStrategy incomingDataStrategy,
          IStateChangeStrategy? stateChangeStrategy = null,
          INamedPipeClientConnectParams? connectParams = null,
          INamedPipeClientPool? containerPool = null
        )
          : base(pipeName, incomingDataStrategy, stateChangeStrategy, new ClientPipeConnectStrategy(connectParams), containerPool)
        {
            Console.WriteLine($"PipeClient #{this.InstanceNumber}: starting on '{PipeName}'");
        }
    }
}
