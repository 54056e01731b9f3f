/*
 * Runs one named-pipe endpoint through its life. Run creates the pipe through the connect
 * strategy, waits for a peer, then reads chunks until the peer closes, the token fires or a read
 * throws. State moves from EndpointNotCreated to WaitingForConnection, ConnectedAndRunning and
 * Terminated, or to ErrorCreatingEndpoint if creation fails. Every real state change goes first to
 * the state strategy and then to StateChangeEvent, and every received chunk goes the same way to
 * the incoming-data strategy and IncomingDataEvent. Sends write to the same pipe with the token
 * given to Run, so Run must be called before sending.
 */
using System.IO.Pipes;
using Dispatcher.Library.Disposing;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Events;
using Dispatcher.Library.Endpoints.Strategies;
using Dispatcher.Library.NamedPipes.Interfaces;
using Dispatcher.Library.NamedPipes.Strategies.Connect;
using Dispatcher.Library.NamedPipes.Strategies.Connect.Events;

namespace Dispatcher.Library.NamedPipes;

internal abstract class NamedPipeAbstractInstance : DisposableObject, INamedPipeInstance
{
    /// <summary>
    /// Numbers come from a static counter shared by every subclass, so the first instance created
    /// in the process gets 0, the next 1, and so on. The number labels log lines.
    /// </summary>
    public int InstanceNumber { get; private set; } = InstanceCount++;
    
    public EndpointState State { get; private set; } = EndpointState.EndpointNotCreated;

    protected readonly IPipeConnectStrategy PipeConnectStrategy;
    protected readonly IIncomingDataStrategy IncomingDataStrategy;
    protected readonly IStateChangeStrategy StateChangeStrategy;

    /// <summary>
    /// Starting each event with an empty handler keeps it non-null, so raising it needs no
    /// subscriber.
    /// </summary>
    public event EventHandler StateChangeEvent = new EventHandler((a,m) => {});
    public event EventHandler IncomingDataEvent = new EventHandler((a,m) => {});
    
    private static int InstanceCount = 0;
    
    private PipeStream? _innerPipe;

    public NamedPipeAbstractInstance(
        string pipeName,
        IIncomingDataStrategy incomingDataStrategy,
        IStateChangeStrategy stateChangeStrategy,
        IPipeConnectStrategy connectStrategy,
        INamedPipePool containerPool = null) 
    {
        PipeName = pipeName;
        Pool = containerPool;
        PipeConnectStrategy = connectStrategy;
        IncomingDataStrategy = incomingDataStrategy;
        StateChangeStrategy = stateChangeStrategy;
    }

    public string PipeName { get; private set; }
    
    public CancellationToken CancelToken { get; private set; }

    public async Task<EndpointState> Run(CancellationToken cancelToken)
    {
        try
        {
            _innerPipe = PipeConnectStrategy.CreatePipe(PipeName);
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Pipe #{InstanceNumber}: pipe creation exception happened: {ex.Message}");
            // Creation failure ends the run at once: no token is registered and no connection is
            // attempted.
            return ForceStateChange(EndpointState.ErrorCreatingEndpoint);
        }

        // The token is kept for the read loop and for sends. The registered callback closes the
        // pipe and records Terminated, even while a connect or read is pending.
        CancelToken = cancelToken;
        CancelToken.Register(() =>
        {
            _innerPipe.Close();
            ForceStateChange(EndpointState.Terminated);
        });
        
        ForceStateChange(EndpointState.WaitingForConnection);
        // Any result other than Connected skips reading and falls straight through to Terminated.
        if (await PipeConnectStrategy.StartConnection(CancelToken) == ConnectionResult.Connected)
        {
            ForceStateChange(EndpointState.ConnectedAndRunning);
            await StartAsyncReadTask();
        }
        
        // If the read loop already set Terminated, ForceStateChange sees no change and raises no
        // second notification.
        return ForceStateChange(EndpointState.Terminated);
    }

    /// <summary>
    /// Reads up to 4 KB per call and loops after each chunk. A zero-length read means the peer
    /// closed the pipe. Chunks are raw bytes and may cut a message in two.
    /// </summary>
    private async Task<EndpointState> StartAsyncReadTask()
    {
        try
        {
            while (true)
            {
                if (CancelToken.IsCancellationRequested) return ForceStateChange(EndpointState.Terminated);
                // A fresh buffer per read lets handlers keep the array they get. A 100-byte read
                // is copied into a 100-byte array, while a full 4096-byte read is passed on as is.
                var readBuff = new byte[1024*4];
                var readSize = await _innerPipe!.ReadAsync(readBuff, 0, readBuff.Length, CancelToken);
                if (readSize == 0 || CancelToken.IsCancellationRequested) return ForceStateChange(EndpointState.Terminated);
                if (readSize < readBuff.Length) readBuff = readBuff.Take(readSize).ToArray();
                NotifyIncomingData(readBuff);
            }
        }
        catch (Exception ex)
        {
            // Exceptions, including a cancelled pending ReadAsync, are only logged; the method
            // then reports Terminated.
            Console.WriteLine($"Pipe #{InstanceNumber}: task exception happened: {ex.Message}");
        }
        finally 
        {
            Console.WriteLine($"Pipe #{InstanceNumber}: task terminated!");
        }
        return ForceStateChange(EndpointState.Terminated);
    }

    /// <summary>
    /// Starts the send without awaiting it, so the call returns before the bytes are written.
    /// </summary>
    public void Send(string data) => SendAsync(data);

    public void Send(byte[] bytes) => SendAsync(bytes);

    /// <summary>
    /// The text is sent as its UTF-8 bytes, with no terminator or length prefix added.
    /// </summary>
    public async Task SendAsync(string data) =>
        await SendAsync(System.Text.Encoding.UTF8.GetBytes(data));

    public async Task SendAsync(byte[] bytes)
    {
        Console.WriteLine($"Sending {bytes.Count()} bytes");
        await _innerPipe?.WriteAsync(bytes, 0, bytes.Count(), CancelToken)!;
        await _innerPipe?.FlushAsync(CancelToken)!;
    }

    protected override void DisposeManagedComponents()
    {
        _innerPipe?.Dispose();
    }

    public string EndpointName => PipeName;
    
    /// <summary>
    /// Notifies only on a real transition and always returns the requested state, so callers can
    /// return its result directly.
    /// </summary>
    protected EndpointState ForceStateChange(EndpointState state)
    {
        if (State != state)
        {
            State = state;
            NotifyStateChange(state);
        }

        return state;
    }

    public IRawEndpointPool? Pool { get; private set; }

    public void NotifyStateChange(EndpointState state)
    {
        // The strategy reacts before any event subscriber is called.
        StateChangeStrategy?.ReactToStateChangeOf(this, state);
        StateChangeEvent?.Invoke(this, new RawStateChangeEventArgs(this, state));
    }

    public void NotifyIncomingData(byte[] dataBytes)
    {
        IncomingDataStrategy?.ManageIncomingDataFrom(this, dataBytes);
        IncomingDataEvent?.Invoke(this, new IncomingRawDataEventArgs(this, dataBytes));
    }
}
