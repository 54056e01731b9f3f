/*
 * Named pipe endpoint that waits for a client as a server, on Windows only. The base class gets a
 * fresh ServerPipeConnectStrategy for each instance, along with the pool that created it. Unlike
 * the client, this endpoint requires the state strategy and the pool.
 */
using System;
using System.Runtime.Versioning;
using Dispatcher.Library.Endpoints.Strategies;
using Dispatcher.Library.NamedPipes.Interfaces;
using Dispatcher.Library.NamedPipes.Strategies.Connect;

namespace Dispatcher.Library.NamedPipes {

  [SupportedOSPlatform("windows")]
  internal class NamedPipeServerInstance
        : NamedPipeAbstractInstance, INamedPipeServerInstance
    {
        /// <summary>
        ///   Constructor as a server listening for a named pipe client
        /// </summary>
        public NamedPipeServerInstance(
          string pipeName,
          IIncomingDataStrategy incomingDataStrategy,
          IStateChangeStrategy stateChangeStrategy,
          INamedPipeServerPool containerPool)
          : base(pipeName, incomingDataStrategy, stateChangeStrategy, new ServerPipeConnectStrategy(), containerPool)
        {
            Console.WriteLine($"PipeServer #{this.InstanceNumber}: starting on '{PipeName}'");
        }
    }
}
