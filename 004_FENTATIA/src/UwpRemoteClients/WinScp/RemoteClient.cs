/*
 * Runs SFTP commands against a remote host through WinSCP, in one of two modes. Batch mode opens a
 * session, runs a queue of commands in order, closes the session, and returns the executed
 * commands. Session mode keeps one session open on a background task: SessionStart sets up a
 * command buffer, SessionProcess posts a command and blocks until the loop has run it, and
 * SessionStop ends the loop. Both modes turn WinSCP progress, output and failure events into
 * StateChanged notifications, and both pass this object to WinScpFactory to build the session
 * settings.
 */
using FENTATIA.FentatiaRemoteClients;
using System;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using System.Linq;
using WinSCP;

namespace FENTATIA.UwpRemoteClients.WinScp
{
    public class RemoteClient : IRemoteClient
    {
        #region Properties

        public string Hostname { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int Port { get; set; }
        public int MinutesTimeOut { get; set; }

        #endregion

        /// <summary>
        /// Last whole percentage reported; it is shared by both modes and reset to 0 only when a
        /// batch starts.
        /// </summary>
        private int _lastProgress;
        
        #region StateChanged Event

        private event EventHandler<RemoteClientStateChangedEventArgs> _stateChanged;

        /// <summary>
        /// The explicit accessors forward to the private event, which the handlers below raise
        /// directly.
        /// </summary>
        public event EventHandler<RemoteClientStateChangedEventArgs> StateChanged
        {
            add { _stateChanged += value; }
            remove { _stateChanged -= value; }
        }

        #endregion
        #region Session Events

        private void OnSessionFailed(object sender, FailedEventArgs e)
        {
            _stateChanged?.Invoke(this,
                new RemoteClientStateChangedEventArgs(RemoteClientStateChangedEventArgs.States.Error, 0, e.Error.Message));
        }

        private void OnSessionOutputDataReceived(object sender, OutputDataReceivedEventArgs e)
        {
            // Passes each line of WinSCP output as the message, tagged with the last known
            // progress.
            _stateChanged?.Invoke(this, new RemoteClientStateChangedEventArgs(RemoteClientStateChangedEventArgs.States.Feedback, _lastProgress, e.Data));
        }

        private void OnSessionFileTransferProgress(object sender, FileTransferProgressEventArgs e)
        {
            // For example 0.456 becomes 46; only a change in whole percent raises Feedback.
            var progress = System.Convert.ToInt32(e.FileProgress * 100);

            if (_lastProgress == progress)
            {
                return;
            }

            _lastProgress = progress;

            _stateChanged?.Invoke(this, new RemoteClientStateChangedEventArgs(RemoteClientStateChangedEventArgs.States.Feedback, _lastProgress, ""));
        }

        #endregion


        #region Single Command BatchMode

        /// <summary>
        /// Executes a single command against the remote client and returns 
        /// a result containing a client-specific output object.
        /// </summary>
        /// <param name="command">The command to send to the client.</param>
        /// <returns>An output object containing command-specific output.</returns>
        public ISessionCommand ExecuteBatchCommand(ISessionCommand command)
        {
            // Wraps the command in a one-item queue, so exactly one command comes back to dequeue.
            var commands = new Queue<ISessionCommand>();
            commands.Enqueue(command);

            return ExecuteBatchCommands(commands).Dequeue();
        }

        ///<summary>
        /// Executes a queue of commands against the remote client and 
        /// returns a result containing a client-specific output object.
        /// </summary>
        /// <param name="commands">The commands to send to the client.</param>
        /// <returns>An queue of output objects containing command-specific output.</returns>
        public Queue<ISessionCommand> ExecuteBatchCommands(Queue<ISessionCommand> commands)
        {
            // Each call opens and closes its own session. The input queue is emptied as commands
            // are taken from it, and an empty queue still opens and closes a session and returns
            // an empty result.
            _lastProgress = 0;
            var executedCommands = new Queue<ISessionCommand>();

            using (var session = new WinSCP.Session())
            {
                session.FileTransferProgress += OnSessionFileTransferProgress;
                session.OutputDataReceived += OnSessionOutputDataReceived;
                session.Failed += OnSessionFailed;
                session.Timeout = WinScpFactory.GetTimeoutTimespan(this);

                var sessionOptions = WinScpFactory.GetSessionOptions(this);

                try
                {
                    session.Open(sessionOptions);

                    var haveMore = commands.Any();
                    while(haveMore)
                    {
                        // A command that is not a SessionCommand is not run and is added to the
                        // result as null.
                        var cmd = (commands.Dequeue() as SessionCommand);
                        cmd?.ExecuteInSession(session);
                        haveMore = commands.Any();
                        // The result keeps the input order and holds the same command objects the
                        // caller passed in.
                        executedCommands.Enqueue(cmd);
                    }
                }
                catch (System.Exception)
                {
                    // The exception is rethrown unchanged; the finally block still closes the
                    // session before it reaches the caller, and commands left in the input queue
                    // are not run.
                    throw;
                }
                finally
                {
                    if (session.Opened)
                    {
                        session.Close();
                    }
                    session.FileTransferProgress -= OnSessionFileTransferProgress;
                    session.OutputDataReceived -= OnSessionOutputDataReceived;
                    session.Failed -= OnSessionFailed;
                    
                }
            }
            return executedCommands;
        }
        #endregion
        /// <summary>
        /// Session Processing mode
        /// </summary>
        #region Session mode (use it only requires performance when you send multiple commands at same time)

        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Hand-off point between SessionProcess callers and the processing loop; each SessionStart
        /// creates a new one.
        /// </summary>
        private BufferBlock<ISessionCommand> _commandsQueue;
        /// <summary>
        /// Maps each posted command to the completion its caller is waiting on; the loop removes
        /// the entry when it finishes that command.
        /// </summary>
        private readonly ConcurrentDictionary<ISessionCommand, TaskCompletionSource<ISessionCommandOutput>> _pendingCommands =
            new ConcurrentDictionary<ISessionCommand, TaskCompletionSource<ISessionCommandOutput>>();

        /// <summary>
        /// Must run before SessionProcess, which posts to _commandsQueue. The loop opens its
        /// session on a separate task, so this method returns before the connection exists.
        /// </summary>
        public void SessionStart()
        {
            _cancellationTokenSource = new CancellationTokenSource();
            _commandsQueue = new BufferBlock<ISessionCommand>();

            Task.Factory.StartNew(() => SessionProcessCommands(_cancellationTokenSource));
        }

        /// <summary>
        /// Cancels the loop and completes the buffer, so later SessionProcess calls fail with
        /// InvalidOperationException.
        /// </summary>
        public void SessionStop()
        {
            _cancellationTokenSource.Cancel();
            _commandsQueue.Complete();
            _cancellationTokenSource.Dispose();
        }

        /// <summary>
        /// Blocks the calling thread until the loop has run the command; because Task.Wait is used,
        /// failures arrive wrapped in an AggregateException.
        /// </summary>
        public ISessionCommandOutput SessionProcess(ISessionCommand cmd)
        {
            var task = SessionProcessAsync(cmd);

            task.Wait();

            return task.Result;
        }

        private async Task<ISessionCommandOutput> SessionProcessAsync(ISessionCommand cmd)
        {
            // RunContinuationsAsynchronously stops the waiting caller's code from running on the
            // processing loop's thread when the result is set.
            var completion = new TaskCompletionSource<ISessionCommandOutput>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The completion is registered before posting, so the loop always finds it once it has
            // run the command.
            _pendingCommands[cmd] = completion;

            // SendAsync returns false once the buffer is completed or faulted, and the
            // registration is then withdrawn.
            if (!await _commandsQueue.SendAsync(cmd).ConfigureAwait(false))
            {
                _pendingCommands.TryRemove(cmd, out _);
                throw new InvalidOperationException("The session is not processing commands.");
            }

            return await completion.Task.ConfigureAwait(false);
        }

        /// <summary>
        /// Single consumer of the buffer: opens one session, then runs commands one at a time in
        /// arrival order. Each waiting caller is completed with its command's output.
        /// </summary>
        private async Task SessionProcessCommands(CancellationTokenSource cancellationTokenSource)
        {
            using (var session = new Session())
            {
                session.FileTransferProgress += OnSessionFileTransferProgress;
                session.OutputDataReceived += OnSessionOutputDataReceived;
                session.Failed += OnSessionFailed;
                session.Timeout = WinScpFactory.GetTimeoutTimespan(this);

                var transferOptions = WinScpFactory.GetTransferOptions(TransferMode.Binary);
                var sessionOptions = WinScpFactory.GetSessionOptions(this);

                try
                {
                    session.Open(sessionOptions);

                    // OutputAvailableAsync returns false once the buffer is completed and drained,
                    // which ends the loop without an exception.
                    while (await _commandsQueue.OutputAvailableAsync())
                    {
                        if (cancellationTokenSource.IsCancellationRequested)
                        {
                            // There's no need to dispose cancellationTokenSource.Token.
                            // Just observe OperationCanceledException.
                            // http://msdn.microsoft.com/en-us/library/dn440721(v=vs.110).aspx
                            cancellationTokenSource.Token.ThrowIfCancellationRequested();
                        }

                        var received = await _commandsQueue.ReceiveAsync();
                        var command = received as SessionCommand;
                        // A command that is not a SessionCommand is not run, but its caller is
                        // still completed with whatever CommandOutput it holds.
                        command?.ExecuteInSession(session);
                        if (_pendingCommands.TryRemove(received, out var completion))
                        {
                            completion.TrySetResult(received.CommandOutput);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ((IDataflowBlock)_commandsQueue).Fault(ex);
                    // After the buffer is faulted so no new command is accepted, every caller
                    // still waiting is failed with the same exception, including when the session
                    // failed to open.
                    foreach (var pending in _pendingCommands.Keys)
                    {
                        if (_pendingCommands.TryRemove(pending, out var waiting))
                        {
                            waiting.TrySetException(ex);
                        }
                    }
                    // Cancellation is not reported as an error; any other failure raises
                    // StateChanged with Error.
                    if (!(ex is OperationCanceledException))
                    {
                        _stateChanged?.Invoke(this,
                            new RemoteClientStateChangedEventArgs(RemoteClientStateChangedEventArgs.States.Error, 0, ex.Message));
                    }
                }
                finally
                {
                    if (session.Opened)
                    {
                        session.Close();
                    }
                    session.FileTransferProgress -= OnSessionFileTransferProgress;
                    session.OutputDataReceived -= OnSessionOutputDataReceived;
                    session.Failed -= OnSessionFailed;
                }
            }
        }

        #endregion

    }
}
