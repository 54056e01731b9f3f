/*
 * Client end of a named pipe. It plugs a ClientPipeConnectStrategy built from the given connect
 * parameters into the shared instance logic, so Run connects out to an existing server pipe
 * instead of waiting for a peer to arrive. A null containerPool leaves the instance without an
 * owning pool.
 */
namespace Ixritor.Dispatcher.Library.NamedPipes
{
    using System;
    
    using Ixritor.Dispatcher.Library.Endpoints.Strategies;
    using Ixritor.Dispatcher.Library.NamedPipes.Interfaces;
    using Ixritor.Dispatcher.Library.NamedPipes.Params;
    using Ixritor.Dispatcher.Library.NamedPipes.Strategies.Connect;

    internal class NamedPipeClientInstance : NamedPipeAbstractInstance, INamedPipeClientInstance
    {
        public NamedPipeClientInstance(
            string pipeName, 
            IIncomingDataStrategy incomingDataStrategy, 
            IStateChangeStrategy stateChangeStrategy = null,
            INamedPipeClientConnectParams connectParams = null,
            INamedPipeClientPool containerPool = null) :
            base(pipeName, incomingDataStrategy, stateChangeStrategy, new ClientPipeConnectStrategy(connectParams), containerPool) {
            Console.WriteLine($"PipeClient #{this.InstanceNumber}: starting on '{this.PipeName}'");
        }
    }
}
