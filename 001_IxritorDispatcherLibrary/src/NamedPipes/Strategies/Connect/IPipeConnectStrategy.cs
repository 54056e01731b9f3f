/*
 * Pipe connection contract: create the pipe for a name, then start connecting with a token. The
 * returned task reports the result and EndConnectionEvent is raised when connecting ends.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using Ixritor.Dispatcher.Library.NamedPipes.Strategies.Connect.Events;

namespace Ixritor.Dispatcher.Library.NamedPipes.Strategies.Connect
{
 internal interface IPipeConnectStrategy
 {
  PipeStream CreatePipe(string pipeName);
  PipeStream Pipe { get; }
  string PipeName { get; }
  Task<ConnectionResult> StartConnection(CancellationToken cancelToken);
  event EventHandler EndConnectionEvent;
 }
}
