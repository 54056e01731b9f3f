/*
 * Runs one end of a named pipe as a dispatcher endpoint. Run asks the connect strategy to create
 * the pipe stream and wait for a peer, then reads the stream in a loop and passes each chunk of
 * bytes to the incoming-data strategy and to IncomingDataEvent. Every state transition goes
 * through ForceStateChange, which reports it to the state-change strategy and to StateChangeEvent
 * only when the state actually changes. Send needs Run to have created the pipe first, because
 * before that there is no stream to write to. Subclasses choose client or server behaviour by the
 * connect strategy they pass to the constructor.
 */
namespace Ixritor.Dispatcher.Library.NamedPipes
{
    using System;
    using System.IO.Pipes;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Ixritor.Dispatcher.Library.Disposing;
    using Ixritor.Dispatcher.Library.Endpoints;
    using Ixritor.Dispatcher.Library.NamedPipes.Interfaces;
    using Ixritor.Dispatcher.Library.NamedPipes.Strategies.Connect;
    using Ixritor.Dispatcher.Library.NamedPipes.Strategies.Connect.Events;
    using Ixritor.Dispatcher.Library.Endpoints.Strategies;
    using Ixritor.Dispatcher.Library.Endpoints.Events;

    /// <summary>
    /// Defines the Abstract INamedPipeInstance, used to communicate with the clients.
    /// </summary>
    internal abstract class NamedPipeAbstractInstance : DisposableObject, INamedPipeInstance
    {

        #region Fields and Autoproperties

        /// <summary>
        /// Supplied by the subclass constructor; the connect strategy both creates the pipe stream
        /// and performs the connection wait in Run.
        /// </summary>
        protected readonly IPipeConnectStrategy PipeConnectStrategy;
        protected readonly IIncomingDataStrategy IncomingDataStrategy;
        protected readonly IStateChangeStrategy StateChangeStrategy;

        private static int InstanceCount;
        private PipeStream _innerPipe;

        #endregion

        #region IDispatcherEndpoint Implementation

        /// <summary>
        /// The counter is shared by all instances of every subclass. Each new instance takes its
        /// current value and then increments it, so the first instance created is number 0, the
        /// next 1, and so on.
        /// </summary>
        public int InstanceNumber { get; private set; } = InstanceCount++;
        public EndpointState State {get; private set;} = EndpointState.EndpointNotCreated;
        /// <summary>
        /// Both events start with an empty delegate, so raising them works even when nothing has
        /// subscribed.
        /// </summary>
        public event EventHandler StateChangeEvent = delegate { };
        public event EventHandler IncomingDataEvent = delegate { };

        #endregion

        public NamedPipeAbstractInstance(
            string pipeName, 
            IIncomingDataStrategy incomingDataStrategy, 
            IStateChangeStrategy stateChangeStrategy, 
            IPipeConnectStrategy connectStrategy,
            INamedPipePool containerPool = null) {

            PipeName = pipeName;
            Pool = containerPool;

            this.PipeConnectStrategy = connectStrategy;
            this.IncomingDataStrategy = incomingDataStrategy;
            this.StateChangeStrategy = stateChangeStrategy;
        }

        #region IDispatcherEndpoint implementation

        /// <summary>
        /// Gets the fullpath name of the pipe, the messages must be sent to.
        /// </summary>   
        public string PipeName { get; private set; }
        public CancellationToken CancelToken { get; private set; }       

        /// <summary>
        /// Method that runs the listener loop. 
        /// The method terminates when the provided token is cancelled.
        /// Before that, the inner pipe is properly closed.
        /// </summary>
        /// <param name="cancelToken">The token to finish the listener loop</param>
        /// <returns>The task encapsulating the running listener loop. When the task finishes, the subscription loop finishes.</returns>
        public async Task<EndpointState> Run(CancellationToken cancelToken) {
            // A creation failure ends the run at once with ErrorCreatingEndpoint; no connection is
            // attempted and the token is never registered.
            try {
                this._innerPipe = this.PipeConnectStrategy.CreatePipe(this.PipeName);
            }
            catch (Exception e) {
                System.Console.WriteLine($"Pipe #{this.InstanceNumber}: pipe creation exception happened: {e.Message}");
                return this.ForceStateChange(EndpointState.ErrorCreatingEndpoint);
            }

            this.CancelToken = cancelToken;
            // On cancellation the pipe is closed, which ends any pending connect wait or read, and
            // the state moves to Terminated.
            this.CancelToken.Register(() => { this._innerPipe.Close(); this.ForceStateChange(EndpointState.Terminated); });

            this.ForceStateChange(EndpointState.WaitingForConnection);
            // Any result other than Connected, such as Canceled or NotConnected, skips the read
            // loop and falls through to Terminated.
            if (await this.PipeConnectStrategy.StartConnection(this.CancelToken) == ConnectionResult.Connected) {
                this.ForceStateChange(EndpointState.ConnectedAndRunning);
                await this.StartAsyncReadTask();
            }

            // If the read loop already set Terminated, ForceStateChange sees no change here and
            // raises no second notification.
            return this.ForceStateChange(EndpointState.Terminated);
        }

        /// <summary>
        /// Reads one chunk, hands it to the handlers, then loops to read the next chunk until
        /// the pipe ends or the token is cancelled.
        /// </summary>
        private async Task<EndpointState> StartAsyncReadTask() {
            try {
                while (true) {
                if (this.CancelToken.IsCancellationRequested) {
                    return this.ForceStateChange(EndpointState.Terminated);
                }

                // A fresh buffer per read means each handler gets its own array that later reads
                // never overwrite. At most 4096 bytes arrive per read, so a longer message reaches
                // the handlers as several chunks.
                var bytesRead = new byte[4 * 1024];
                var loop = await this._innerPipe.ReadAsync(bytesRead, 0, bytesRead.Length, this.CancelToken);
                // A read of 0 bytes means the peer has closed the pipe.
                if (loop == 0 || this.CancelToken.IsCancellationRequested) {
                    return this.ForceStateChange(EndpointState.Terminated);
                }
                // Trims the buffer to the data actually read: a read of 100 bytes yields a
                // 100-element array.
                if (loop < bytesRead.Length) {
                    bytesRead = bytesRead.Take(loop).ToArray();
                }
                this.NotifyIncomingData(bytesRead);
                }
            }
            catch (Exception e) {
                // Exceptions end the loop, including the one raised when cancellation closes the
                // pipe in the middle of a read; the method still returns Terminated below.
                System.Console.WriteLine($"Pipe #{this.InstanceNumber}: task exception happened: {e.Message}");
            }
            finally {
                System.Console.WriteLine($"Pipe #{this.InstanceNumber}: task terminated!");
            }
            return this.ForceStateChange(EndpointState.Terminated);
        }

        #endregion

        #region INamedPipeMessageSender implementation    

        /// <summary>
        /// Sends a string message through the inner pipe, encoded as UTF-8.
        /// </summary>
        /// <param name="data">A string containing the message to send.</param>
        public void Send(string data) {
            // The returned task is not awaited, so this returns before the write finishes and the
            // caller does not see any exception from the write.
            this.SendAsync(data);
        }

        public void Send(byte[] bytes) {
            this.SendAsync(bytes);
        }

        public async Task SendAsync(string data) {
            await this.SendAsync(System.Text.Encoding.UTF8.GetBytes(data));
        }

        public async Task SendAsync(byte[] bytes) {
            System.Console.WriteLine($"Sending {bytes.Count()} bytes");

            // Until Run has created the pipe there is nothing to write to, so the bytes are
            // dropped without an error.
            if (this._innerPipe == null) {
                return;
            }

            await this._innerPipe?.WriteAsync(bytes, 0, bytes.Count(), this.CancelToken);
            // Flushing after each write pushes the bytes to the peer before the task completes.
            await this._innerPipe?.FlushAsync(this.CancelToken);
        }

        #endregion

        protected override void DisposeManagedComponents() {
            this._innerPipe?.Dispose();
        }

        public string EndpointName => this.PipeName;

        /// <summary>
        /// Returns the state it was given, so callers can set and return it in one expression. A
        /// request for the state already held changes nothing and raises no notification.
        /// </summary>
        protected EndpointState ForceStateChange(EndpointState state) {
            if (this.State != state) {
                this.State = state;
                this.NotifyStateChange(state);
            }
            return state;
        }

        public IRawEndpointPool Pool { get; private set; }

        public void NotifyStateChange(EndpointState state) {
            // The strategy reacts before event subscribers are told.
            this.StateChangeStrategy?.ReactToStateChangeOf(this, state);
            this.StateChangeEvent?.Invoke(this, new RawStateChangeEventArgs(this, state));
        }

        public void NotifyIncomingData(byte[] dataBytes) {
            // The strategy and the event subscribers receive the same array instance.
            this.IncomingDataStrategy?.ManageIncomingDataFrom(this, dataBytes);
            this.IncomingDataEvent?.Invoke(this, new IncomingRawDataEventArgs(this, dataBytes));
        }


    }
}
