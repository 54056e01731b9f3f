/*
 * Handles raw bytes arriving from an endpoint. Each batch is appended to one JsonMessageHelper
 * cache, and complete messages are pulled out at once. Each message is passed to the host as valid
 * or malformed, together with this strategy and the source endpoint. Partial messages stay cached
 * until later bytes complete them.
 */
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Strategies;
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.Helpers;

namespace Dispatcher.Library.Json.Strategies.MsgSplitter;

public class MsgSplitterStrategy(IMsgSplitterHost host,
                                IEnumerable<IJsonBodyDecoder> bodyDecoders,
                                bool stripMsgHeaders = true)
                                : IMsgSplitterStrategy, IIncomingDataStrategy
{
    public IMsgSplitterHost Host { get; private set; } = host;
    public IEnumerable<IJsonBodyDecoder> BodyDecoders { get; private set; } = bodyDecoders;
    /// <summary>
    /// One helper per strategy means bytes from every endpoint passed to this instance share one
    /// cache.
    /// </summary>
    private readonly JsonMessageHelper _messageHelper = new(bodyDecoders, stripMsgHeaders);
    public void ManageIncomingDataFrom(IDispatcherRawEndpoint endpoint, byte[] dataBytes)
    {
        Console.WriteLine($"{Host.HostName}: Received {dataBytes.Length} bytes");
        _messageHelper.EnqueueBytes(dataBytes);
        // Malformed messages are reported to the host here rather than dropped.
        _messageHelper.CustomExtractIncomingMessages(
            OnValidMsgAction: (validMsg, rawMsg) => Host.OnValidIncomingMsg(this, endpoint, validMsg, rawMsg),
            OnMalformedMsgAction: (rawMsg) => Host.OnMalformedIncomingMsg(this, endpoint, rawMsg));

    }
}
