using Dispatcher.Library.Json.Helpers;
using Dispatcher.Library.Json.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Helpers
{
    /// <summary>
    /// Frame layout: "ixritor", 4-byte length, body, "end". A 5-byte body makes a 15-byte frame.
    /// </summary>
    public class ByteMessageHelper : CustomizableMessageHelper<byte[], byte[]>
    {
        /// <summary>
        /// Chunk size handed to the base class, 102400 bytes.
        /// </summary>
        public const int MyBytesPerFrame = 1024 * 100;

        private readonly static byte[] _startSignatureBytes = Encoding.ASCII.GetBytes("ixritor");
        private readonly static byte[] _endSignatureBytes = Encoding.ASCII.GetBytes("end");

        private static int _startSignatureLen = "ixritor".Length;
        private static int _endSignatureLen = "end".Length;
        private const int _numBytesForSize = 4;
        private static int _headerBufferSize = _startSignatureLen + _numBytesForSize;
        private static int _footerBufferSize = _endSignatureLen;


        const string _startSignature = "ixritor";
        const string _endSignature = "end";

        public ByteMessageHelper() : base(MyBytesPerFrame)
        {
        }

        protected override IEnumerable<byte[]> CachedBytesToRawMessages()
        {
            return ExtractRawMessagesFromStream(_streamCache);
        }

        protected override byte[] RawMessageToIncomingMessage(byte[] rawMsg)
        {
            return rawMsg;
        }

        public int ErrorCounter { get; private set; }

        protected override byte[] OutgoingMessageToRawMessage(byte[] msgToSend)
        {
            return msgToSend;
        }

        protected override byte[] AddHeadersAndSignatures(byte[] rawMsgToSend)
        {
            return AddSignatureToBytes(rawMsgToSend);
        }

        protected override byte[] RawMessageToOutgoingBytes(byte[] rawMsgWithHeaders)
        {
            return rawMsgWithHeaders;
        }

        /// <summary>
        /// Pulls every complete frame off the front of the queue and dequeues its bytes; partial
        /// frames stay queued for the next read.
        /// </summary>
        public static IEnumerable<byte[]> ExtractRawMessagesFromStream(IConcurrentChunkedQueue<byte> inputBytes)
        {
            List<byte[]> rawMessages = new List<byte[]>();
            while (true)
            {
                // The queue is copied again on each pass because the previous pass dequeued bytes
                // from its front.
                byte[] stream = inputBytes.ToArray();

                List<int> indexStartPattern = IndexOfSequence(stream, _startSignatureBytes, 0);
                if (indexStartPattern.Count <= 0)
                {
                    break;
                }

                // Only the first start marker counts; any bytes before it are dropped along with
                // the frame.
                int indexStartHeader = indexStartPattern[0];

                // The header must be fully present before the length field is read, or ToUInt32
                // would run past the array.
                if (stream.Length <= (indexStartHeader + _headerBufferSize))
                {
                    break;
                }

                // Length uses BitConverter's host byte order, which matches how
                // AddSignatureToBytes writes it.
                uint messageSize = BitConverter.ToUInt32(stream, indexStartHeader + _startSignatureLen);
                // Computed as long so a huge length cannot overflow int. With header at 0 and size
                // 5, the body ends at index 12.
                long indexEndBodyLong = messageSize + indexStartHeader + _startSignatureLen + _numBytesForSize;

                // if size of received buffer is not enough to support size of message force a new read
                if (stream.Length <= (indexEndBodyLong + 2))
                    break;

                int indexEndBody = (int)indexEndBodyLong;

                // A missing end marker drops the bytes up to and including the first byte of this
                // start marker, so the search resumes at the next start marker.
                if ((stream[indexEndBody] != _endSignatureBytes[0]) ||
                        (stream[indexEndBody + 1] != _endSignatureBytes[1]) ||
                        (stream[indexEndBody + 2] != _endSignatureBytes[2]))
                {
                    inputBytes.Dequeue(indexStartHeader + 1);
                    continue;
                }

                byte[] rowMessage = new byte[messageSize];

                for (int i = 0; i < messageSize; ++i)
                {
                    int readingIndex = i + indexStartHeader + _startSignatureLen + _numBytesForSize;
                    rowMessage[i] = stream[readingIndex];
                }
                rawMessages.Add(rowMessage);

                // With header at 0 and size 5, 12 + 3 = 15 bytes are removed, which is exactly the
                // whole frame.
                int amountToRemove = indexEndBody + _footerBufferSize;
                inputBytes.Dequeue(amountToRemove);
            }
            return rawMessages;
        }

        /// <summary>
        /// Returns every non-overlapping match of pattern, searching only from the first byte of
        /// each candidate; pattern must be non-empty.
        /// </summary>
        private static List<int> IndexOfSequence(byte[] buffer, byte[] pattern, int startIndex)
        {
            List<int> positions = new List<int>();

            int i = Array.IndexOf(buffer, pattern[0], startIndex);
            while ((i >= 0) && (i <= buffer.Length - pattern.Length))
            {
                byte[] segment = new byte[pattern.Length];
                Buffer.BlockCopy(buffer, i, segment, 0, pattern.Length);
                if (segment.SequenceEqual(pattern))
                    positions.Add(i);
                i = Array.IndexOf(buffer, pattern[0], i + pattern.Length);
            }

            return positions;
        }

        /// <summary>
        /// Wraps a payload in the frame that ExtractRawMessagesFromStream expects; an empty payload
        /// gives a 10-byte frame with length 0.
        /// </summary>
        public static byte[] AddSignatureToBytes(byte[] buffer)
        {
            byte[] msg = null;

            //this is my protocol where i write a start signature for a buffer
            //I also write the size of the buffer so that size[0,1,2,3] are 4 bytes write at the followin position of the start signature
            //I also add an end signature to identify the end of the buffer
            msg = new byte[_startSignatureBytes.Length + _numBytesForSize + buffer.Length + _endSignatureBytes.Length];

            int offset = 0;
            Array.Copy(_startSignatureBytes, 0, msg, 0, _startSignatureBytes.Length);
            offset = _startSignatureBytes.Length;
            byte[] sizeBuf = BitConverter.GetBytes((uint)buffer.Length);
            Array.Copy(sizeBuf, 0, msg, offset, sizeBuf.Length);
            offset += sizeBuf.Length;
            Array.Copy(buffer, 0, msg, offset, buffer.Length);
            offset += buffer.Length;
            Array.Copy(_endSignatureBytes, 0, msg, offset, _endSignatureBytes.Length);

            return msg; ;
        }
    }
}
