/*
 * Frames JSON messages for a byte stream. Outgoing messages are serialised to JSON, wrapped
 * between the :-> header and the <-: footer, and encoded as UTF-8. Incoming cached bytes are
 * scanned for complete framed bodies, which are decoded by the first body decoder that returns a
 * result. Frames that are not yet complete stay in the cache for a later pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ixritor.Dispatcher.Library.Json.Decoders;
using Ixritor.Dispatcher.Library.Json.Encoders;
using Ixritor.Dispatcher.Library.Json.Messages;

namespace Ixritor.Dispatcher.Library.Json.Helpers
{
    /// <summary>
    /// Add framing for bytes on the wire.
    /// Raw messages are Json.
    /// Incoming messages are IMessages.
    /// </summary>
    public class JsonMessageHelper : CustomizableMessageHelper<IMessage, string>
    {
        // Buffers will be used for incoming messages.
        const int MyBytesPerFrame = 150000;
        /// <summary>
        /// When this is false, each incoming raw message is wrapped in header and footer again
        /// before the incoming message actions see it.
        /// </summary>
        private readonly bool _stripMsgHeaders = true;
        /// <summary>
        /// The frame-size constant is handed to the base constructor, and the decoder sequence is
        /// kept exactly as given.
        /// </summary>
        public JsonMessageHelper(IEnumerable<IJsonBodyDecoder> bodyDecoders, bool stripMsgHeaders = true) : base(MyBytesPerFrame)
        {
            BodyDecoders = bodyDecoders;
            _stripMsgHeaders = stripMsgHeaders;
        }

        public IEnumerable<IJsonBodyDecoder> BodyDecoders { get; private set; }

        #region Customizable Message Helper implementations

        protected override IEnumerable<string> CachedBytesToRawMessages()
        {
            return ExtractRawMessagesFromStream(_streamCache);
        }

        protected override IMessage RawMessageToIncomingMessage(String rawMsg)
        {
            return JsonMessageDecoder.GetMessage(rawMsg, BodyDecoders);
        }

        protected override void BeforeExecutingIncomingMsgActions(ref IMessage msg, ref String rawMsg)
        {
            if (!_stripMsgHeaders)
            {
                rawMsg = AddHeadersAndSignatures(rawMsg);
            }
        }

        protected override string OutgoingMessageToRawMessage(IMessage msgToSend)
        {
            return JsonMessageEncoder.GetJson(msgToSend);
        }

        protected override String AddHeadersAndSignatures(String rawMsgToSend)
        {
            return AddHeaderAndFooter(rawMsgToSend);
        }

        protected override Byte[] RawMessageToOutgoingBytes(String rawMsgWithHeaders)
        {
            return Encoding.UTF8.GetBytes(rawMsgWithHeaders);
        }

        #endregion


        // Should be able to make the header / footer 'VERY' unique.
        const string MsgHeader = ":->";
        const string MsgFooter = "<-:";

        /// <summary>
        /// Decodes the whole queue afresh on each pass and takes the text between the first header
        /// and the next footer after it. It then dequeues everything up to that footer, so any
        /// bytes before the header are dropped too.
        /// </summary>
        public static IEnumerable<String> ExtractRawMessagesFromStream(IConcurrentChunkedQueue<byte> inputBytes)
        {
            var allMsgBodies = new List<String>();
            // Will ignore next if no data
            bool more = true;
            while (more)
            {
                String allRawIncomingData = UTF8Encoding.UTF8.GetString(inputBytes.ToArray());

                var startIndex = allRawIncomingData.IndexOf(MsgHeader);
                if (startIndex < 0)
                {
                    // No header - can do no more
                    break;
                }

                var endIndex = allRawIncomingData.IndexOf(MsgFooter, startIndex);
                // With no footer yet, the frame is still arriving; breaking leaves its bytes
                // queued for the next call.
                if (endIndex < 0 || startIndex > endIndex)
                {
                    break;
                }
                // For a queue holding :->{a}<-:, startIndex is 0 and endIndex is 6, so the body is
                // the three characters {a}. A body that itself contains <-: is cut at its first
                // occurrence.
                var msgBody = allRawIncomingData.Substring(startIndex + MsgHeader.Length,
                    endIndex - (startIndex + MsgHeader.Length));
                allMsgBodies.Add(msgBody);

                // remove parsed data so next search is 'fresh'.
                var consumedBytes = UTF8Encoding.UTF8.GetByteCount(allRawIncomingData.Substring(0, endIndex + MsgFooter.Length));
                // The count is in UTF-8 bytes rather than characters because the queue holds
                // bytes, and multibyte text makes the two differ. The example above consumes 9
                // bytes.
                inputBytes.Dequeue(consumedBytes);

                // if less remains than header, footer and some content of length 10, no sense calling this again.
                more = allRawIncomingData.Length > (MsgFooter.Length + MsgHeader.Length + 10);
            }
            return allMsgBodies;
        }

        public static String AddHeaderAndFooter(String jsonMsg)
        {
            return MsgHeader + jsonMsg + MsgFooter;
        }  
    }
}
