/*
 * Provides an abstract two-way pipeline for framed messages. On input, bytes pile up in a chunked
 * cache. The derived class splits the cache into raw messages and converts each one, and a hook
 * may change the result before either a valid or a malformed callback runs. On output, a message
 * becomes raw form, gets headers and signatures, and is turned into bytes. Those bytes are then
 * cut into frames of BytesPerFrame.
 */
using System.Collections.Concurrent;

namespace Dispatcher.Library.Json.Helpers;

public abstract class CustomizableMessageHelper<MsgType, RawMsgType> : ICustomizableMessageHelper<MsgType, RawMsgType>
    where MsgType : class
{
    #region Public interface
    /// <summary>
    /// This is filled only by ExtractIncomingMessages; the custom extraction path leaves it
    /// untouched.
    /// </summary>
    public ConcurrentQueue<MsgType> ReceivedMessages { get; } = new();
    #endregion Public interface

    #region  fields and properties
    /// <summary>
    /// This holds bytes that may contain partial messages between calls; CachedBytesToRawMessages
    /// in the derived class is expected to consume what it parses.
    /// </summary>
    protected readonly IConcurrentChunkedQueue<byte> _streamCache = new ConcurrentChunkedQueue<byte>();
    public CustomizableMessageHelper(int bytesPerFrame) => BytesPerFrame = bytesPerFrame;
    protected int BytesPerFrame { get; private set; }

    #endregion  fields and properties

    #region Specific methods for derived classes
    protected abstract IEnumerable<RawMsgType> CachedBytesToRawMessages();
    protected abstract MsgType? RawMessageToIncomingMessage(RawMsgType rawMsg);
    protected abstract RawMsgType OutgoingMessageToRawMessage(MsgType msgToSend);
    protected abstract RawMsgType AddHeadersAndSignatures(RawMsgType rawMsgToSend);
    protected abstract byte[] RawMessageToOutgoingBytes(RawMsgType rawMsgWithHeaders);
    #endregion


    #region Incoming data processing
    public void EnqueueBytes(IEnumerable<byte> bytesToEnqueue) => _streamCache.Enqueue(bytesToEnqueue);
    public void ExtractIncomingMessages()
    {
        // No malformed callback is passed, so malformed messages are dropped here.
        CustomExtractIncomingMessages(
            OnValidMsgAction: (validMsg, rawMsg) => ReceivedMessages.Enqueue(validMsg)
            );
    }
    public void CustomExtractIncomingMessages(Action<MsgType, RawMsgType>? OnValidMsgAction = null, Action<RawMsgType>? OnMalformedMsgAction = null) 
        => ParseRawMessages(CachedBytesToRawMessages(),OnValidMsgAction, OnMalformedMsgAction);


    void ParseRawMessages(IEnumerable<RawMsgType> rawMessages, Action<MsgType,RawMsgType>? OnValidMsgAction, Action<RawMsgType>? OnMalformedMsgAction)
    {
        foreach (var m in rawMessages)
        {
            // The copy lets the hook replace the raw text passed to callbacks without touching the
            // loop variable.
            var rawMsgToAction = m;
            MsgType? msg;
            try
            {
                msg = RawMessageToIncomingMessage(m);
            }
            catch (Exception)
            {
                msg = null;
            }
            // The hook runs before the valid/malformed choice, so setting msg to null here sends
            // the message down the malformed path.
            BeforeExecutingIncomingMsgActions(ref msg, ref rawMsgToAction);
            if (msg != null)
            {
                OnValidMsgAction?.Invoke(msg, rawMsgToAction);
            }
            else
            {
                OnMalformedMsgAction?.Invoke(rawMsgToAction);
            }
        }
    }
    protected virtual void BeforeExecutingIncomingMsgActions(ref MsgType? msg, ref RawMsgType rawMsg) { }
    #endregion Incoming data processing

    #region Outgoing data processing
    public Queue<byte[]> PrepareAndSplitOutgoingMessage(MsgType msgToSend)
    {
        var raw = OutgoingMessageToRawMessage(msgToSend);
        var rawWithHeaders = AddHeadersAndSignatures(raw);
        return SplitBytesIntoFrames(RawMessageToOutgoingBytes(rawWithHeaders), BytesPerFrame);
    }

    /// <summary>
    /// For example, 10 bytes with 4 per frame give dim_i = 2 and res = 2, so the frames hold 4, 4
    /// and 2 bytes. A null or empty input gives an empty queue.
    /// </summary>
    protected static Queue<byte[]> SplitBytesIntoFrames(byte[] outgoingBytes, int bytesPerFrame)
    {
        var q = new Queue<byte[]>();
        if (outgoingBytes == null || outgoingBytes.Length == 0) { return q; }
        if (bytesPerFrame > 0)
        {
            var dim_i = outgoingBytes.Length / bytesPerFrame;
            var res = outgoingBytes.Length % bytesPerFrame;
            for (int i = 0; i < dim_i; i++)
            {
                var items = new byte[bytesPerFrame];
                Array.Copy(outgoingBytes, i * bytesPerFrame, items, 0, bytesPerFrame);
                q.Enqueue(items);
            }
            if (res > 0)
            {
                var items = new byte[res];
                Array.Copy(outgoingBytes, dim_i * bytesPerFrame, items, 0, res);
                q.Enqueue(items);
            }
        }
        else
        {
            // A non-positive frame size sends everything as one frame, which is the input array
            // itself.
            q.Enqueue(outgoingBytes);
        }
        return q;
    }
    #endregion Outgoing data processing
}
