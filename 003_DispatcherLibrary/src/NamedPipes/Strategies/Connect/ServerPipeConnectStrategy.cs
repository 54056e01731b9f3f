using System;
using System.IO.Pipes;
using System.Runtime.Versioning;
using System.Security.AccessControl;
using System.Threading;
using System.Threading.Tasks;
using Dispatcher.Library.NamedPipes.Strategies.Connect.Events;

namespace Dispatcher.Library.NamedPipes.Strategies.Connect {
  /// <summary>
  /// Server-side connect strategy. Windows-only because of PipeSecurity.
  /// </summary>
  [SupportedOSPlatform("windows")]
  internal class ServerPipeConnectStrategy : IPipeConnectStrategy {
    public event EventHandler EndConnectionEvent = (_, _) => { };

    /// <summary>
    /// The access rule grants the current domain user read, write and instance creation. It is
    /// built once and shared.
    /// </summary>
    private static readonly Lazy<PipeSecurity> _security = new(() => {
      PipeSecurity pipeSec = new PipeSecurity();

      var sec = new PipeAccessRule(
        $"{Environment.UserDomainName}\\{Environment.UserName}",
        PipeAccessRights.ReadData | PipeAccessRights.WriteData
                                  | PipeAccessRights.CreateNewInstance
                                  | PipeAccessRights.ReadExtendedAttributes | PipeAccessRights.WriteExtendedAttributes
                                  | PipeAccessRights.ReadAttributes | PipeAccessRights.WriteAttributes
                                  | PipeAccessRights.ReadPermissions,
        AccessControlType.Allow);

      pipeSec.AddAccessRule(sec);
      return pipeSec;
    });

    public static PipeSecurity Security => _security.Value;
    
    private NamedPipeServerStream _serverPipe = null!;
    private CancellationToken _cancelToken;

    public ServerPipeConnectStrategy() { }
        
    public PipeStream Pipe => _serverPipe;

    public string PipeName { get; private set; } = null!;

    public PipeStream CreatePipe(string pipeName) {
      this.PipeName = pipeName;
      // -1 allows the maximum number of server instances on the name. Message mode keeps writes as
      // separate messages where the system has it (Windows); elsewhere the pipe is a byte stream,
      // which the frame markers split all the same. The buffers are 4096 bytes in each direction.
      _serverPipe = new NamedPipeServerStream(this.PipeName,
        PipeDirection.InOut, -1,
        OperatingSystem.IsWindows() ? PipeTransmissionMode.Message : PipeTransmissionMode.Byte,
        PipeOptions.Asynchronous,
        4096,
        4096);
      return _serverPipe;
    }

    /// <summary>
    /// Wait for client connection to server in async mode.
    /// </summary>
    /// <returns>true if successfully connected</returns>
    public Task<ConnectionResult> StartConnection(CancellationToken cancelToken) {
      _cancelToken = cancelToken;
      // Wraps the Begin/End wait in a Task. The cancellation token is not passed to the wait
      // itself; it is only checked once the callback runs.
      return Task<ConnectionResult>.Factory.FromAsync(
        (cb, state) => _serverPipe.BeginWaitForConnection(cb, state),
        asyncResult => OnServerConnected(asyncResult), null);
    }

    private ConnectionResult OnServerConnected(IAsyncResult asyncResult) {
      // EndWaitForConnection is called only when cancellation has not been requested. A failed
      // connection raises from it instead of returning a result.
      if (!_cancelToken.IsCancellationRequested) {
        _serverPipe.EndWaitForConnection(asyncResult);
        return NotifyConnectionEnd(ConnectionResult.Connected);
      }
      
      return NotifyConnectionEnd(ConnectionResult.Canceled);
    }

    public ConnectionResult NotifyConnectionEnd(ConnectionResult result) {
      EndConnectionEvent?.Invoke(this, new EndConnectionEventArgs(result));
      return result;
    }
  }
}
