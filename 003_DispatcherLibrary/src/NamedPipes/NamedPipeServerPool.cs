/*
 * Windows-only pool of server pipe instances on one pipe name. The first constructor turns the
 * multiple-clients flag into a state strategy: true picks ServerWithMultipleClientsStrategy and
 * false picks ServerWithSingleClientStrategy. Null strategies fall back to EchoDataStrategy for
 * incoming data and to the multiple-clients state strategy.
 */
using System.Runtime.Versioning;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Strategies;
using Dispatcher.Library.NamedPipes.Interfaces;
using Dispatcher.Library.NamedPipes.Strategies.IncomingData;
using Dispatcher.Library.NamedPipes.Strategies.NewInstance;

namespace Dispatcher.Library.NamedPipes {

  [SupportedOSPlatform("windows")]
  internal class NamedPipeServerPool : NamedPipeAbstractPool, INamedPipeServerPool {
    public string PipeName { get; private set; }
    public string EndpointName => PipeName;

    /// <summary>
    ///   Constructor as a server listening for a named pipe client
    /// </summary>
    public NamedPipeServerPool(
      string pipeName,
      IIncomingDataStrategy? incomingDataStrategy = null,
      bool allowMultipleClients = true) : this(pipeName, incomingDataStrategy,
      allowMultipleClients
        ? ServerWithMultipleClientsStrategy.Instance
        : ServerWithSingleClientStrategy.Instance) { }

    /// <summary>
    ///   Constructor as a server listening for multiple named pipe clients
    /// </summary>
    public NamedPipeServerPool(
      string pipeName,
      IIncomingDataStrategy? incomingDataStrategy = null,
      IStateChangeStrategy? stateChangeStrategy = null)
      : base() {
      PipeName = pipeName;
      StateChangeStrategy = stateChangeStrategy ?? ServerWithMultipleClientsStrategy.Instance;
      IncomingDataStrategy = incomingDataStrategy ?? EchoDataStrategy.Instance; 
      // The delegate reads PipeName and the strategy properties at each creation, so a change made
      // later reaches the instances created after it. It passes this pool as the container.
      NewInstanceStrategy = new ActionNewInstanceStrategy(() => new NamedPipeServerInstance(PipeName, IncomingDataStrategy, StateChangeStrategy, this));
    }
  }
}
