/*
 * Connects an endpoint's incoming bytes to a JSON message helper and reports each decoded result
 * to the host. Each received buffer is appended to the helper's cache and extraction runs right
 * away, so valid and malformed messages reach the host callbacks together with this strategy and
 * the source endpoint.
 */
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Json.Decoders;
using Ixritor.Dispatcher.Library.Json.Helpers;
using System.Collections.Generic;

namespace Ixritor.Dispatcher.Library.Json.Strategies.MsgSplitter
{
    public class MsgSplitterStrategy : IMsgSplitterStrategy
    {
        private readonly JsonMessageHelper _messageHelper;

        public MsgSplitterStrategy(IMsgSplitterHost host, IEnumerable<IJsonBodyDecoder> bodyDecoders,
            bool stripMsgHeaders = true)
        {
            Host = host;
            BodyDecoders = bodyDecoders;

            // The helper owns the byte cache, so bytes from earlier calls stay buffered for this
            // instance.
            this._messageHelper = new JsonMessageHelper(BodyDecoders, stripMsgHeaders);
        }

        public IMsgSplitterHost Host { get; private set; }
        public IEnumerable<IJsonBodyDecoder> BodyDecoders { get; private set; }

        /// <summary>
        /// Hands-off incoming message bytes to the message helper
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="dataBytes"></param>
        public void ManageIncomingDataFrom(IDispatcherRawEndpoint endpoint, byte[] dataBytes)
        {
            System.Console.WriteLine($"{Host.HostName}: Received {dataBytes.Length} bytes");
            _messageHelper.EnqueueBytes(dataBytes);

            // Malformed messages are reported to the host here, unlike ExtractIncomingMessages,
            // which drops them.
            _messageHelper.CustomExtractIncomingMessages(
                OnValidMsgAction: (validMsg, rawMsg) => // Valid Messages
                {
                    Host.OnValidIncomingMsg(this, endpoint, validMsg, rawMsg);
                },
                OnMalformedMsgAction: (rawMsg) => // Malformed messages
                {
                    Host.OnMalformedIncomingMsg(this, endpoint, rawMsg);
                }
            );
        }
    }
}
