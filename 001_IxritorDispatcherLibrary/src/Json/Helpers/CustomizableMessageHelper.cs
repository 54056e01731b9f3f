/*
 * Runs the fixed pipeline of a message codec and leaves each format-specific step to a subclass.
 * Incoming bytes are appended to a chunked cache; an extraction call has the subclass turn the
 * cache into raw messages, tries to parse each one, lets a hook adjust the result, and routes it
 * to a valid or malformed callback. Outgoing messages go through raw conversion, headers and
 * signatures, byte encoding and finally splitting into frames of BytesPerFrame bytes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Ixritor.Dispatcher.Library.Json.Helpers
{
    public abstract class CustomizableMessageHelper<MsgType, RawMsgType>
        : ICustomizableMessageHelper<MsgType, RawMsgType> where MsgType : class
    {
        /// <summary>
        /// Filled only by ExtractIncomingMessages; the custom extraction path leaves it untouched.
        /// </summary>
        public ConcurrentQueue<MsgType> ReceivedMessages { get; } = new ConcurrentQueue<MsgType>();

        /// <summary>
        /// Received bytes build up here across EnqueueBytes calls; nothing in this class removes
        /// them, so any trimming happens in subclass code.
        /// </summary>
        protected readonly IConcurrentChunkedQueue<byte> _streamCache
            = new ConcurrentChunkedQueue<byte>();

        public CustomizableMessageHelper(int bytesPerFrame)
        {
            BytesPerFrame = bytesPerFrame;
        }

        /// <summary>
        /// Zero or negative means outgoing messages are sent as a single frame.
        /// </summary>
        protected int BytesPerFrame { get; private set; }

        public void EnqueueBytes(IEnumerable<byte> bytesToEnqueue)
        {
            _streamCache.Enqueue(bytesToEnqueue);
        }

        public void ExtractIncomingMessages()
        {
            CustomExtractIncomingMessages(
                (validMsg, rawMsg) => // Valid Messages
                {
                    ReceivedMessages.Enqueue(validMsg);
                },
                null // Ignore malformed messages so that they are not retried in a paginated manner
            );
        }

        public void CustomExtractIncomingMessages(Action<MsgType, RawMsgType> OnValidMsgAction = null,
            Action<RawMsgType> OnMalformedMsgAction = null)
        {
            // Raw messages are produced and parsed in the same pass, so callbacks run on the
            // caller's thread in the order the subclass yields them.
            ParseRawMessages(CachedBytesToRawMessages(), OnValidMsgAction, OnMalformedMsgAction);
        }

        private void ParseRawMessages(IEnumerable<RawMsgType> rawMessages,
            Action<MsgType, RawMsgType> OnValidMsgAction, Action<RawMsgType> OnMalformedMsgAction)
        {
            foreach (var rawMsg in rawMessages)
            {
                var currRawMsg = rawMsg; // make a copy in case one of the related actions needs to rewrite it

                MsgType msg;
                // Any exception from the subclass parser is treated as a malformed message instead
                // of being propagated.
                try
                {
                    msg = RawMessageToIncomingMessage(rawMsg);
                }
                catch (Exception)
                {
                    msg = null;
                }

                // Runs for both outcomes; a subclass may replace the parsed or the raw message,
                // and setting msg to null sends it to the malformed callback instead.
                BeforeExecutingIncomingMsgActions(ref msg, ref currRawMsg);

                if (msg != null)
                {
                    // Callbacks receive the raw message as the hook left it, which may differ from
                    // the original.
                    OnValidMsgAction?.Invoke(msg, currRawMsg);
                }
                else
                {
                    OnMalformedMsgAction?.Invoke(currRawMsg);
                }
            }
        }

        protected virtual void BeforeExecutingIncomingMsgActions(ref MsgType msg, ref RawMsgType rawMsg)
        { }

        public Queue<byte[]> PrepareAndSplitOutgoingMessage(MsgType msgToSend)
        {
            // Convert message to raw message
            var rawMsg = OutgoingMessageToRawMessage(msgToSend);

            // Always add headers and other footprint
            var rawMsgWithHeaders = AddHeadersAndSignatures(rawMsg);

            // Convert it to bytes
            var bytes = RawMessageToOutgoingBytes(rawMsgWithHeaders);

            // Split outgoing bytes in multiple frames, if requested
            var result = SplitBytesIntoFrames(bytes, BytesPerFrame);            

            return result;
        }

        /// <summary>
        /// Example: 10 bytes with 4 per frame gives 10/4 = 2 full frames and 10%4 = 2 leftover
        /// bytes, so frames of 4, 4 and 2. Null or empty input yields an empty queue; a frame size
        /// of zero or less enqueues the input array itself as one frame.
        /// </summary>
        protected static Queue<byte[]> SplitBytesIntoFrames(byte[] outgoingBytes, int bytesPerFrame)
        {
            var result = new Queue<byte[]>();

            if (outgoingBytes == null || outgoingBytes.Length == 0)
            {
                return result;
            }

            if (bytesPerFrame > 0)
            {
                int numPackets = outgoingBytes.Length / bytesPerFrame;
                int lastPacketSize = outgoingBytes.Length % bytesPerFrame;

                // fill in full packets
                for (int idx = 0; idx < numPackets; idx++)
                {
                    var packet = new byte[bytesPerFrame];
                    System.Array.Copy(outgoingBytes, idx * bytesPerFrame, packet, 0, bytesPerFrame);
                    result.Enqueue(packet);
                }

                // fill in the remainder, if it exists
                if (lastPacketSize > 0)
                {
                    var packet = new byte[lastPacketSize];
                    System.Array.Copy(outgoingBytes, numPackets * bytesPerFrame, packet, 0, lastPacketSize);
                    result.Enqueue(packet);
                }
            }
            else // all go in one big packet
            {
                result.Enqueue(outgoingBytes);
            }

            return result;
        }

        /// <summary>
        /// Called once per extraction call; the returned sequence is enumerated once.
        /// </summary>
        protected abstract IEnumerable<RawMsgType> CachedBytesToRawMessages();

        protected abstract MsgType RawMessageToIncomingMessage(RawMsgType rawMsg);

        protected abstract RawMsgType OutgoingMessageToRawMessage(MsgType msgToSend);

        protected abstract RawMsgType AddHeadersAndSignatures(RawMsgType rawMsgToSend);

        protected abstract byte[] RawMessageToOutgoingBytes(RawMsgType rawMsgWithHeaders);
    }
}
