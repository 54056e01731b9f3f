/*
 * Specializes the message pipeline for JSON text in UTF-8. Each message sits between the markers
 * ":->" and "<-:", and outgoing frames hold up to 150000 bytes. Incoming bytes are scanned for
 * marked messages, whose inner text is decoded with the given body decoders. Outgoing messages are
 * serialized, wrapped in the markers and encoded as UTF-8.
 */
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.Encoders;
using Dispatcher.Library.Json.Messages;
using System.Text;

namespace Dispatcher.Library.Json.Helpers;

public class JsonMessageHelper(IEnumerable<IJsonBodyDecoder> bodyDecoders, bool stripMsgHeaders = true)
                        : CustomizableMessageHelper<IMessage, string>(MyBytesPerFrame)
{
    #region Json specific fields
    private const int MyBytesPerFrame = 150000;
    const string MsgHeader = ":->";
    const string MsgFooter = "<-:";
    /// <summary>
    /// When this is false, the raw text given to callbacks has its markers added back.
    /// </summary>
    readonly bool _stripMsgHeaders = stripMsgHeaders;
    #endregion Json specific fields

    #region used Json decoders for incoming messages
    public IEnumerable<IJsonBodyDecoder> BodyDecoders { get; private set; } = bodyDecoders;
    #endregion used Json decoders for incoming messages

    #region Raw messages splitting and validation

    protected override IEnumerable<string> CachedBytesToRawMessages() => 
        ExtractRawMessagesFromStream(_streamCache);
    #endregion Raw messages splitting and validation

    #region Message handling
    protected override IMessage? RawMessageToIncomingMessage(string rawMsg) =>
        JsonMessageDecoder.GetMessage(rawMsg, BodyDecoders);
        
    
    
    protected override void BeforeExecutingIncomingMsgActions(ref IMessage? msg, ref string rawMsg)
    {
        if(!_stripMsgHeaders)
        {
            // Decoding has already happened on the bare text, so only the raw text passed to
            // callbacks changes.
            rawMsg = AddHeadersAndSignatures(rawMsg);
        }
    }
    #endregion Message handling

    #region message production support
    protected override string OutgoingMessageToRawMessage(IMessage msgToSend) =>
        JsonMessageEncoder.GetJson(msgToSend); 
    protected override string AddHeadersAndSignatures(string rawMsgToSend) =>
        AddHeaderAndFooter(rawMsgToSend);
    protected override byte[] RawMessageToOutgoingBytes(string rawMsgWithHeaders) =>
        Encoding.UTF8.GetBytes(rawMsgWithHeaders);
    #endregion message production support



    #region Raw stream helpers
    public static IEnumerable<string> ExtractRawMessagesFromStream(IConcurrentChunkedQueue<byte> inputBytes)
    {
        var msgs = new List<string>();

        var moreMessages = true;
        while (moreMessages)
        {
            // The whole cache is decoded again on every pass, because bytes are dequeued after
            // each message.
            var rawMsgsStr = Encoding.UTF8.GetString(inputBytes.ToArray());
            //Simple syntactic verification...
            var initPos = rawMsgsStr.IndexOf(MsgHeader);
            if (initPos < 0) { break; }//No more possible message
            var endPos = rawMsgsStr.IndexOf(MsgFooter, initPos);
            // With no complete message yet, the bytes stay in the cache, so a later call can
            // finish a message that arrives across several chunks.
            if (endPos < 0 || initPos > endPos) { break; }//No more possible message

            // This takes only the text between the markers. For example, ":->{}<-:" gives initPos
            // 0 and endPos 5, so Substring(3, 2) yields "{}".
            var rawMsg = rawMsgsStr.Substring(initPos + MsgHeader.Length, endPos - (initPos + MsgHeader.Length));
            msgs.Add(rawMsg);

            // Everything up to and including the footer is dequeued, including any bytes before
            // the header. The length is counted in UTF-8 bytes, because string positions count
            // characters.
            inputBytes.Dequeue(Encoding.UTF8.GetByteCount(rawMsgsStr.Substring(0, endPos + MsgFooter.Length)));
            // This tests the text as it was before the dequeue: the loop goes on only if that text
            // was longer than 16 characters.
            moreMessages = (rawMsgsStr.Length > (MsgFooter.Length + MsgHeader.Length + 10));
        }
        return msgs;
    }


    public static string AddHeaderAndFooter(string jsonMsg) => MsgHeader + jsonMsg + MsgFooter;
    #endregion
}
