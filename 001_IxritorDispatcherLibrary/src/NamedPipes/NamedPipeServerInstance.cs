/*
 * Server end of a named pipe. Each instance gets its own ServerPipeConnectStrategy, and so its own
 * server stream, and records the owning server pool as its container.
 */
namespace Ixritor.Dispatcher.Library.NamedPipes
{
    using System;

    using Ixritor.Dispatcher.Library.Endpoints.Strategies;
    using Ixritor.Dispatcher.Library.NamedPipes.Interfaces;
    using Ixritor.Dispatcher.Library.NamedPipes.Strategies.Connect;

    internal class NamedPipeServerInstance : NamedPipeAbstractInstance, INamedPipeServerInstance
    {
        public NamedPipeServerInstance(
            string pipeName, 
            IIncomingDataStrategy incomingDataStrategy, 
            IStateChangeStrategy stateChangeStrategy, 
            INamedPipeServerPool containerPool) :
            base(pipeName, incomingDataStrategy, stateChangeStrategy, new ServerPipeConnectStrategy(), containerPool) {
            // The number logged here was drawn from the shared instance counter when the field was
            // initialised.
            Console.WriteLine($"PipeServer #{this.InstanceNumber}: starting on '{this.PipeName}'");
        }       
    }
}
