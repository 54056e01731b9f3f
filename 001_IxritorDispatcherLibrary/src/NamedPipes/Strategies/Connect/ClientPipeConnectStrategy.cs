/*
 * Client-side connect strategy: it creates a client stream to a pipe on the local machine and
 * connects it, retrying failed attempts as ConnectParams allows. Each attempt ends in
 * OnClientConnected, which either reports the outcome through EndConnectionEvent or starts another
 * attempt. CreatePipe must run before StartConnection.
 */
namespace Ixritor.Dispatcher.Library.NamedPipes.Strategies.Connect
{
    using System;
    using System.IO.Pipes;
    using System.Threading;
    using System.Threading.Tasks;

    using Ixritor.Dispatcher.Library.NamedPipes.Params;
    using Ixritor.Dispatcher.Library.NamedPipes.Strategies.Connect.Events;

    internal class ClientPipeConnectStrategy : IPipeConnectStrategy
    {
        private readonly INamedPipeClientConnectParams ConnectParams;

        public event EventHandler EndConnectionEvent = delegate { };

        private NamedPipeClientStream _clientPipe;
        private CancellationToken _cancelToken;
      
        public ClientPipeConnectStrategy(INamedPipeClientConnectParams connectParams = null) {
            // The params object is changed by retry counting, so its NumRetries value drops as
            // attempts fail.
            this.ConnectParams = connectParams ?? new NamedPipeClientConnectParams();
        }

        public PipeStream Pipe => this._clientPipe;
        public string PipeName { get; private set; }

        public PipeStream CreatePipe(string pipeName) {
            this.PipeName = pipeName;
            // The server name "." means the local machine.
            this._clientPipe = new NamedPipeClientStream(".", this.PipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
            return this._clientPipe;
        }

        public async Task<ConnectionResult> StartConnection(CancellationToken cancelToken) {
            this._cancelToken = cancelToken;
            // FromAsync calls OnClientConnected once the connect task finishes, whatever its
            // outcome. Because that callback is itself async, the result is a task of a task,
            // hence the double await.
            return await (await Task.Factory.FromAsync(this._clientPipe.ConnectAsync(this.ConnectParams.ConnectTimeoutMs, this._cancelToken), asyncResult => this.OnClientConnected(asyncResult)));
        }

        private async Task<ConnectionResult> OnClientConnected(IAsyncResult asyncResult) {
            var operation = asyncResult as Task;
            Console.WriteLine($"ConnectStatus: {operation.Status}");

            // Cancellation is checked first, so a cancelled attempt is never retried.
            if (this._cancelToken.IsCancellationRequested) {
                return this.NotifyConnectionEnd(ConnectionResult.Canceled);
            }
            if (operation.Status == TaskStatus.RanToCompletion) {
                return this.NotifyConnectionEnd(ConnectionResult.Connected);
            }
            else if (!this.HasMoreRetries()) {
                return this.NotifyConnectionEnd(ConnectionResult.NotConnected);
            }

            // Each retry reuses the same client stream and the same token.
            return await this.StartConnection(this._cancelToken);
        }

        private bool HasMoreRetries() {
            if (this.ConnectParams.NumRetries < 0) {
                Console.WriteLine("RemainingRetries: Infinite");
                return true;
            }

            // Example: NumRetries 3 allows three attempts. Failures leave 2 and then 1, which both
            // retry, then 0, which stops. Values of 1 and 0 each allow a single attempt.
            this.ConnectParams.NumRetries--;
            Console.WriteLine($"RemainingRetries: {this.ConnectParams.NumRetries}");
            return this.ConnectParams.NumRetries > 0;
        }


        public ConnectionResult NotifyConnectionEnd(ConnectionResult result) {
            this.EndConnectionEvent?.Invoke(this, new EndConnectionEventArgs(result));
            return result;
        }
    }
}
