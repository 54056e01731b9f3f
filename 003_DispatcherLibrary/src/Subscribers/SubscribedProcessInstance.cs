/*
 * Stands for one subscribed process. It opens a client endpoint to that process's socket, and
 * incoming bytes pass through a message splitter whose callbacks come back here. Decoded messages,
 * malformed input, endpoint state changes and send results are all passed on to the owning host
 * with this instance attached. Outgoing messages go through a MessageSender bound to the same
 * endpoint. Run drives the endpoint, and disposing disposes the endpoint.
 */
using Dispatcher.Library.Disposing;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Creators;
using Dispatcher.Library.Endpoints.Strategies;
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Strategies.MsgSplitter;
using Dispatcher.Library.MessageHelpers;

namespace Dispatcher.Library.Subscribers;

internal class SubscribedProcessInstance : DisposableObject, ISubscribedProcessInstance, IMessageSenderWrapper, IMsgSplitterHost, IMessageSenderHost
{
    private readonly ISubscribedProcessHost ProcessHost;
    
    public SubscribedProcessInstance(ISubscribedProcessHost processHost, string subscribedProcessName, 
        IEndpointCreator itemCreator, string subscribeSocketName)
    {
        ProcessHost = processHost;
        SubscribedName = subscribedProcessName;
        // The endpoint must exist before the MessageSender below is built on it.
        Endpoint = itemCreator.CreateClientEndpoint(
            subscribeSocketName,
            new MsgSplitterStrategy(this, EmptyBodyDecoder.AsArray(), false),
            new ActionStateStrategy((endpoint, state) => OnEndpointStateChange(state)));
        MsgSender = new MessageSender(this, Endpoint);
    }

    public string HostName => SubscribedName;

    private IDispatcherRawEndpoint Endpoint { get; set; }

    /// <summary>
    /// Only ConnectedAndRunning reports a connection; every other state except WaitingForConnection,
    /// errors included, counts as a disconnect for the host.
    /// </summary>
    private void OnEndpointStateChange(EndpointState state)
    {
        switch (state)
        {
            case EndpointState.WaitingForConnection:
                break;
            case EndpointState.ConnectedAndRunning: 
                ProcessHost.OnProcessEndpointConnected(this); 
                break;
            default:
                ProcessHost.OnProcessEndpointDisconnected(this);
                break;
        }
    }

    public void OnValidIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, IMessage validMsg, string rawMsg) =>
        ProcessHost.OnValidIncomingMsg(this, validMsg, rawMsg);

    public void OnMalformedIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, string rawMsg)
    {
        Console.WriteLine($"{SubscribedName}: Message malformed: {rawMsg}");
        Console.WriteLine($"{SubscribedName}: Enqueued error reply");
        // The error reply goes to this subscribed process itself before the host is told about the
        // bad message.
        const string ackSource = "Dispatcher.ListenAll";
        SendErrorMessageToSelf("Malformed json message", $"{ackSource}, msg = null");
        ProcessHost.OnMalformedIncomingMsg(this, rawMsg);
    }
    
    //MESSAGES
    protected IMessageSender MsgSender { get; private set; }
    
    public void ForwardMessage(string rawJsonMsg, IMessage msgInfoNoBody)
    {
        MsgSender.ForwardMessage(rawJsonMsg, msgInfoNoBody);
    }

    public void SendMessage(IMessage msg)
    {
        MsgSender.SendMessage(msg);
    }

    public void SendErrorMessageToSelf(string errorTitle, string errorDetails, IMessage? asReplyTo = null)
    {
        SendErrorMessageTo(SubscribedName, errorTitle, errorDetails, asReplyTo);
    }
    
    public void SendErrorMessageTo(string destination, string errorTitle, string errorDetails, IMessage? asReplyTo = null)
    {
        MsgSender.SendErrorMessage(destination, errorTitle, errorDetails, asReplyTo);
    }
    
    public void AppendMessageToSend(IMessage msg)
    {
        MsgSender.AppendMessageToSend(msg);
    }

    public void TryWriteNextMessage()
    {
        MsgSender.TryWriteNextMessage();
    }

    public bool HasMessagesToSend => MsgSender.HasMessagesToSend;

    public void OnSendMsgSucceeded(IMessageSender sender, IMessage succeededMsg, string rawMsg) =>
        ProcessHost.OnSendMsgSucceeded(this, succeededMsg, rawMsg);

    public void OnSendMsgFailed(IMessageSender sender, IMessage failedMsg, string rawMsg) =>
        ProcessHost.OnSendMsgFailed(this, failedMsg, rawMsg);

    /// <summary>
    /// A fault seen by the sender is reported to the host as a fault of this process endpoint.
    /// </summary>
    public void OnEndpointFault(IMessageSender sender) => ProcessHost.OnProcessEndpointFault(this);
    
    /// <summary>
    /// Message ids come from the host, not from this instance.
    /// </summary>
    public long GetNextId() => ProcessHost.GetNextId();

    public string GetProcessName() => ProcessHost.GetProcessName();

    public string SubscribedName { get; private set; }
    
    //ENDPOINT STUFF
    public string EndpointName => Endpoint.EndpointName;

    protected override void DisposeManagedComponents()
    {
        // The endpoint is disposed only if it implements IDisposable.
        var disposable = Endpoint as IDisposable;
        disposable?.Dispose();
    }

    /// <summary>
    /// Completes when the endpoint's own run ends, for example after cancellation or a disconnect.
    /// </summary>
    public async Task Run(CancellationToken cancelToken) => await Endpoint.Run(cancelToken);
}
