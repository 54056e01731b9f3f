/*
 * Frames legacy command messages: each outgoing message becomes its legacy command bytes and gets
 * the same start marker, length and end marker framing as the byte helper. Incoming frames are
 * unwrapped by the same shared extractor and turned back into messages through the secure proxy
 * factory. The frame size passed to the base class is also taken from the byte helper.
 */
using Dispatcher.Library.Json.Helpers;
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;
using FENTATIA.Remote.SecureProxy;
using FENTATIA.Remote.TcpClients.Messages;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Helpers
{
    internal class TlsMessageHelper : CustomizableMessageHelper<IMessage, byte[]>
    {
        public TlsMessageHelper() : base(ByteMessageHelper.MyBytesPerFrame)
        {
        }

        protected override IEnumerable<byte[]> CachedBytesToRawMessages()
        {
            return ByteMessageHelper.ExtractRawMessagesFromStream(_streamCache);
        }

        protected override IMessage RawMessageToIncomingMessage(byte[] rawMsg)
        {
            return SecureProxyFactory.LegacyCommandMsg(rawMsg);
        }
        protected override byte[] OutgoingMessageToRawMessage(IMessage msgToSend)
        {
            return msgToSend.GetLegacyCommand();
        }

        protected override byte[] AddHeadersAndSignatures(byte[] rawMsgToSend)
        {
            return ByteMessageHelper.AddSignatureToBytes(rawMsgToSend);
        }

        protected override byte[] RawMessageToOutgoingBytes(byte[] rawMsgWithHeaders)
        {
            return rawMsgWithHeaders;
        }
    }
}
