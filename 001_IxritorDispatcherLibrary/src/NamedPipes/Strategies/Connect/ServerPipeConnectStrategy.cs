/*
 * Server-side connect strategy: it creates a message-mode server stream governed by an access rule
 * for the current user, then waits asynchronously for one client to connect. The wait completes in
 * OnServerConnected, which reports Connected or Canceled through EndConnectionEvent. CreatePipe
 * must run before StartConnection.
 */
namespace Ixritor.Dispatcher.Library.NamedPipes.Strategies.Connect
{
    using System;
    using System.IO.Pipes;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Threading;
    using System.Threading.Tasks;
    
    using Ixritor.Dispatcher.Library.NamedPipes.Strategies.Connect.Events;

    internal class ServerPipeConnectStrategy : IPipeConnectStrategy
    {
        public event EventHandler EndConnectionEvent = delegate { };

        private NamedPipeServerStream _serverPipe;
        private CancellationToken _cancelToken;
        private static readonly Lazy<PipeSecurity> _security = new Lazy<PipeSecurity>(() => {
            var security = new PipeSecurity();
            security.AddAccessRule(new PipeAccessRule(Environment.UserDomainName + "\\" + Environment.UserName,
                PipeAccessRights.ReadData | PipeAccessRights.WriteData | PipeAccessRights.ReadAttributes |
                PipeAccessRights.WriteAttributes | PipeAccessRights.ReadExtendedAttributes |
                PipeAccessRights.WriteExtendedAttributes |
                PipeAccessRights.CreateNewInstance | PipeAccessRights.ReadPermissions, AccessControlType.Allow));
            return security;
        });

        public static PipeSecurity Security => _security.Value;

        public PipeStream Pipe => this._serverPipe;
        public string PipeName { get; private set; }

        public PipeStream CreatePipe(string pipeName) {
            this.PipeName = pipeName;
            // MaxAllowedServerInstances lets many server streams exist under the same name, one
            // per pool instance, so several clients can be served at once. The buffers are 4096
            // bytes in each direction.
            this._serverPipe = new NamedPipeServerStream(this.PipeName, PipeDirection.InOut,
                NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Message, PipeOptions.Asynchronous,
                4096, 4096, ServerPipeConnectStrategy.Security);
            return this._serverPipe;
        }

        public Task<ConnectionResult> StartConnection(CancellationToken cancelToken) {
            this._cancelToken = cancelToken;
            // The begin/end pair is wrapped as a task, and the end step runs in OnServerConnected.
            return Task.Factory.FromAsync(
                (cb, state) => { return _serverPipe.BeginWaitForConnection(cb, state); },
                asyncResult => this.OnServerConnected(asyncResult),
                null);
        }

        private ConnectionResult OnServerConnected(IAsyncResult asyncResult) {
            // After cancellation the end call is skipped and Canceled is returned instead of
            // Connected.
            if (!this._cancelToken.IsCancellationRequested) {
                this._serverPipe.EndWaitForConnection(asyncResult);
                return this.NotifyConnectionEnd(ConnectionResult.Connected);
            }

            return this.NotifyConnectionEnd(ConnectionResult.Canceled);
        }

        public ConnectionResult NotifyConnectionEnd(ConnectionResult result) {
            this.EndConnectionEvent?.Invoke(this, new EndConnectionEventArgs(result));
            return result;
        }
    }
}
