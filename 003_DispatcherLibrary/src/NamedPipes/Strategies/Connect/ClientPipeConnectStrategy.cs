/*
 * Connects a named pipe client on the local machine and retries until it connects, is cancelled or
 * runs out of retries. EndConnectionEvent is raised only with the final result. CreatePipe must
 * run before StartConnection, which uses the stream it stores. A failed attempt re-enters
 * StartConnection from its completion handler, so the retries form an awaited chain and the
 * caller's task completes with the last result.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using Dispatcher.Library.NamedPipes.Params;
using Dispatcher.Library.NamedPipes.Strategies.Connect.Events;

namespace Dispatcher.Library.NamedPipes.Strategies.Connect {
    internal class ClientPipeConnectStrategy : IPipeConnectStrategy {
        /// <summary>
        /// Starting with a no-op handler means raising the event never depends on there being
        /// subscribers.
        /// </summary>
        public event EventHandler EndConnectionEvent = (_, _) => { };

        private readonly INamedPipeClientConnectParams ConnectParams;

        private NamedPipeClientStream _clientPipe = null!;
        private CancellationToken _cancelToken;

        public ClientPipeConnectStrategy(INamedPipeClientConnectParams? connectParams = null)
        {
            ConnectParams = connectParams ?? new NamedPipeClientConnectParams();
        }
        
        public PipeStream Pipe => _clientPipe;

        public string PipeName { get; private set; } = null!;

        public PipeStream CreatePipe(string pipeName) {
            this.PipeName = pipeName;
            
            // "." names the local machine. Asynchronous mode is needed for ConnectAsync.
            _clientPipe = new NamedPipeClientStream(".", this.PipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
            return _clientPipe;
        }

        /// <summary>
        /// Start Connection
        /// </summary>
        /// <returns>true if successfully connected</returns>
        public async Task<ConnectionResult> StartConnection(CancellationToken cancelToken) {
            _cancelToken = cancelToken;
            // ConnectAsync times out after ConnectTimeoutMs. The continuation returns a Task, so
            // that Task is awaited in turn to get the final outcome, retries included.
            return await (await Task.Factory
                    .FromAsync(_clientPipe.ConnectAsync(ConnectParams.ConnectTimeoutMs, this._cancelToken), 
                        asyncResult => OnClientConnected(asyncResult)));
        }

        private async Task<ConnectionResult> OnClientConnected(IAsyncResult asyncResult) {
            // The task from ConnectAsync is what FromAsync hands back as the IAsyncResult, so
            // casting it recovers that task's status.
            var isConnectedTask = (Task)asyncResult;
            Console.WriteLine($"ConnectStatus: {isConnectedTask.Status}");
            // Cancellation is checked first, so a cancelled token reports Canceled even when the
            // connect itself finished.
            if (_cancelToken.IsCancellationRequested) {
                return NotifyConnectionEnd(ConnectionResult.Canceled);
            }
          
            // A timed-out or faulted attempt falls through to the retry check.
            if (isConnectedTask.Status == TaskStatus.RanToCompletion) {
                return NotifyConnectionEnd(ConnectionResult.Connected);
            }

            if (!HasMoreRetries()) {
                return NotifyConnectionEnd(ConnectionResult.NotConnected);
            }
            
            // Retry
            return await StartConnection(_cancelToken);
        }

        /// <summary>
        /// For example, with NumRetries 3 the failures leave 2, then 1, then 0, and at 0 the answer
        /// is false, so three attempts are made in total.
        /// </summary>
        private bool HasMoreRetries() {
            if (ConnectParams.NumRetries < 0) {
                Console.WriteLine("RemainingRetries: Infinite");
                return true;
            }
            // This decrements the params object itself, so anything sharing that object shares the
            // count.
            ConnectParams.NumRetries--;
            Console.WriteLine($"RemainingRetries: {ConnectParams.NumRetries}");
            return ConnectParams.NumRetries > 0;
        }
        
        public ConnectionResult NotifyConnectionEnd(ConnectionResult result) {
            EndConnectionEvent?.Invoke(this, new EndConnectionEventArgs(result));
            return result;
        }
    }
}
