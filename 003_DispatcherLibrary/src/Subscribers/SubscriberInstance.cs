/*
 * Listens on the subscribe socket through a server pool that accepts many clients. Each decoded
 * message on a client connection is checked as a quit request or a subscribe or unsubscribe
 * request and reported to the host. That client connection is then removed from the pool, whether
 * the message was valid, invalid or malformed.
 */
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Creators;
using Dispatcher.Library.Endpoints.Strategies;
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Dispatcher.Library.Json.Strategies.MsgSplitter;

namespace Dispatcher.Library.Subscribers;

public class SubscriberInstance : ISubscriberInstance, IMsgSplitterHost
{
    protected readonly ISubscriberHost SubscriberHost;
    protected readonly IRawEndpointServerPool SubscribePool;
    
    public SubscriberInstance(string subscribeSocketName, 
        ISubscriberHost subscriberHost, IEndpointCreator itemCreator)
    {
        SubscriberHost = subscriberHost;
        ItemCreator = itemCreator;
        SubscribePool = ItemCreator.CreateServerPool(
            subscribeSocketName,
            new MsgSplitterStrategy(this, 
                new CommonMsgTypesBodyDecoder().AsArray(), 
                true),
            ServerWithMultipleClientsStrategy.Instance);
        // The pool is named after the socket with a ".SubscribePool" suffix.
        SubscribePool.PoolName = subscribeSocketName + ".SubscribePool";
    }

    public IEndpointCreator ItemCreator { get; private set; }
    
    public string HostName => "Subscriber";
    
    private bool IsValidSubscriptionMsg(IMessage msg, out string errorMsg)
    {
        // Checks run in order and stop at the first failure: version 1, type exactly "subscribe"
        // in lowercase, then a non-empty header source.
        if (msg.version != 1)
        {
            errorMsg = $"Subscription message version {msg.version} not recognized, expected 1";
            return false;
        }
        if (msg.type != "subscribe")
        {
            errorMsg = "Subscription message type "+msg.type+" not recognized,  expected 'Subscribe'";
            return false;
        }
        var source = msg.HeaderV1().source;
        var subscribeBody = msg.body as MsgBodySubscribe;
        if (string.IsNullOrEmpty(source))
        {
            errorMsg = "Subscription message: field 'source' is empty";
            return false;
        }
        
        // The body is assumed to have decoded as MsgBodySubscribe. Only a subscribe needs a socket
        // name, and that name must differ from this pool's own endpoint name. An unsubscribe only
        // needs a source.
        if (subscribeBody!.Subscribe)
        {
            var subscribedProcessEndpointName = subscribeBody.SocketName;
            if (string.IsNullOrEmpty(subscribedProcessEndpointName))
            {
                errorMsg = "Subscription message: field 'socketname' is empty";
                return false;
            }
            if (subscribedProcessEndpointName == SubscribePool.EndpointName)
            {
                errorMsg = "Subscription message: field 'socketname' must be different than subscriber socket name";
                return false;
            }
        }

        errorMsg = string.Empty;
        return true;
    }
    
    public void OnValidIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, IMessage? msg, string rawMsg)
    {
        try
        {
            Console.WriteLine("Received " + rawMsg + " in subscribe socket");
            // A quit request is recognized before subscription validation, so it need not be a
            // valid subscribe message.
            if (msg!.IsValidQuitMsg())
            {
                SubscriberHost.OnHostStopRequest(this, msg, rawMsg);
                return;
            }

            if (!IsValidSubscriptionMsg(msg!, out var reason))
            {
                SubscriberHost.OnInvalidSubscriptionMsg(this, reason, rawMsg);
                return;
            }
            
            var source = msg.HeaderV1().source;
            var subscribeBody = msg.body as MsgBodySubscribe;
            
            if (subscribeBody!.Subscribe)
            {
                var subscribedProcessEndpointName = subscribeBody.SocketName;
                SubscriberHost.OnNewSubscription(this, source!, subscribedProcessEndpointName!, msg);
            } 
            else SubscriberHost.OnUnsubscription(this, source!, msg);
            
        } finally { EnsureServiceChannelDisconnectsFrom(endpoint); }
    }

    public void OnMalformedIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, string rawMsg) 
    {
        SubscriberHost.OnInvalidSubscriptionMsg(this, "Malformed subscription message", rawMsg);
        EnsureServiceChannelDisconnectsFrom(endpoint);
    }

    private void EnsureServiceChannelDisconnectsFrom(IDispatcherRawEndpoint endpoint)
    {
        SubscribePool.RemoveInstance(endpoint);
    }

    public CancellationToken CancelToken { get; private set; }
    
    /// <summary>
    /// The token is stored, then the pool runs until it finishes.
    /// </summary>
    public async Task Run(CancellationToken cancelToken)
    {
        CancelToken = cancelToken;
        await SubscribePool.Run(CancelToken);
    }
}
