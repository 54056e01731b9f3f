/*
 * Server-side pool that fills in default strategies and creates NamedPipeServerInstance objects on
 * demand; every instance shares the pool's pipe name and strategies.
 */
namespace Ixritor.Dispatcher.Library.NamedPipes
{
    using System.IO.Pipes;

    using Ixritor.Dispatcher.Library.Endpoints;
    using Ixritor.Dispatcher.Library.Endpoints.Strategies;
    using Ixritor.Dispatcher.Library.NamedPipes.Interfaces;
    using Ixritor.Dispatcher.Library.NamedPipes.Strategies.IncomingData;
    using Ixritor.Dispatcher.Library.NamedPipes.Strategies.NewInstance;

    /// <summary>
    /// Defines the server pool that holds all the connections.
    /// </summary>
    internal class NamedPipeServerPool : NamedPipeAbstractPool, INamedPipeServerPool
    {
       
        /// <summary>
        /// The flag maps to a state-change strategy: the multiple-clients strategy when true, the
        /// single-client strategy when false.
        /// </summary>
        public NamedPipeServerPool(string pipeName, IIncomingDataStrategy incomingDataStrategy = null,
            bool allowMultipleClients = true) :
            this(pipeName, incomingDataStrategy, allowMultipleClients ? ServerWithMultipleClientsStrategy.Instance : ServerWithSingleClientStrategy.Instance) {

        }

        /// <summary>
        /// The base receives nulls because a constructor initializer cannot refer to this, which
        /// the instance factory below needs. The strategies are set afterwards in the body.
        /// </summary>
        public NamedPipeServerPool(
            string pipeName,
            IIncomingDataStrategy incomingDataStrategy = null,
            IStateChangeStrategy stateChangeStrategy = null) : base(null, null, null) {
            this.PipeName = pipeName;
            this.StateChangeStrategy = stateChangeStrategy ?? ServerWithMultipleClientsStrategy.Instance;
            this.IncomingDataStrategy = incomingDataStrategy ?? EchoDataStrategy.Instance;
            // The lambda reads the pool's properties at call time, so each new instance uses the
            // values current when it is created.
            this.NewInstanceStrategy = new ActionNewInstanceStrategy(() =>
                new NamedPipeServerInstance(this.PipeName, this.IncomingDataStrategy, this.StateChangeStrategy, this));
        }

        public string PipeName { get; private set; }
        public string EndpointName => this.PipeName;       
    }
}
