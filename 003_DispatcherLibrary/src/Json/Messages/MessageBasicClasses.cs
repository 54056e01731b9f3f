/*
 * Defines the basic message model and helpers that work on it. Message carries a body, header,
 * version and type name, and EmptyMsgBody is a lazily created single instance. The extension
 * methods read a v1 header, mark a message as a reply, ack or nack to another message, and
 * serialize a message with the stream markers. They also check quit and protocol-support messages
 * and build a protocol match from a reply.
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Dispatcher.Library.Protocols;
using Newtonsoft.Json;

namespace Dispatcher.Library.Json.Messages;




public class EmptyMsgBody : IBody
{
    /// <summary>
    /// The constructor is protected, so the lazy value is the only instance created here.
    /// </summary>
    private static readonly Lazy<IBody> _instance = new(() => new EmptyMsgBody());
    public static IBody Instance { get => _instance.Value; }
    protected EmptyMsgBody() { }
}

public class Message : IMessage
{
    public IBody body {get; set; }
    public IHeader header { get; set; }
    public int version { get; set; }
    public string type { get; set; }

    public Message() { }
}


public static class MessageExtensions
{
    //v1 specific header extensions
    public static IHeaderV1? HeaderV1(this IMessage msg)
    {
        // This returns null when the header is missing or is not a v1 header.
        return msg.header as IHeaderV1;
    }

    //v1 specific header extensions
    private static IMessage SetAsReplyTypeTo(this IMessage msg, IMessage asReplyTo, Header.KindTypes replyType)
    {
        // If either message is null or lacks a v1 header, nothing changes and msg is returned as
        // is.
        var msgHeader = msg?.HeaderV1();
        var asReplyToHeader = asReplyTo?.HeaderV1();
        if (msgHeader != null && asReplyToHeader != null)
        {
            // The reply points back to the original through its id, and kind records whether it is
            // a reply, ack or nack.
            msgHeader.repId = asReplyToHeader.id;
            msgHeader.kind = replyType;
        }
        return msg!;
    }

    public static IMessage SetAsReplyTo(this IMessage msg, IMessage asReplyTo) => SetAsReplyTypeTo(msg,asReplyTo, Header.KindTypes.REP);

    public static IMessage SetAsAckTo(this IMessage msg, IMessage asAckTo) => SetAsReplyTypeTo(msg, asAckTo, Header.KindTypes.ACK);

    public static IMessage SetAsNackTo(this IMessage msg, IMessage asNackTo) => SetAsReplyTypeTo(msg, asNackTo, Header.KindTypes.NACK);



    /// <summary>
    /// This produces the same framing that JsonMessageHelper looks for, so the text can be written
    /// straight to a stream.
    /// </summary>
    public static string ToRawJsonString(this IMessage msg) =>
        Json.Helpers.JsonMessageHelper.AddHeaderAndFooter(Encoders.JsonMessageEncoder.GetJson(msg));

	public static bool IsValidQuitMsg(this IMessage msg) 
    {
        //For now we only know version 1 messages!
        if(msg.version != 1) 
            return false;

        //The type must be "quit"
        if(msg.type != "quit")
            return false;

        //The body type must be MsgBodyQuit
        return msg.body is MsgBodyQuit;
    }

    /// <summary>
    /// The check also fails when protocolName or the body's ProtocolName is null or empty, so
    /// callers must pass a name to get true.
    /// </summary>
    public static bool IsValidProtocolSupportedMsg(this IMessage msg, string protocolName = null)
    {
        bool r = false;
        //For now we only know version 1 messages!
        if(msg.version != 1) 
            return false;

        //The type must be "IsProtocolSupported"
        if(msg.type != "IsProtocolSupported")
            return false;


        if(msg.body is MsgBodyIsProtocolSupported msgBody)
        {
            if(!string.IsNullOrEmpty(protocolName) && !string.IsNullOrEmpty(msgBody.ProtocolName))
                r = (msgBody.ProtocolName == protocolName);
        }
        return r;
    }

    public static IProtocolMatch TryProtocolSupportedMatchFor(this IMessage msg, 
                                                              string protocolName, 
                                                              IProtocolVersion requiredVersion)
    {
        //Let's start from no-match, no-version and no-friendly name
        string? friendlyName = null;
        bool compatibleVersion = false;
        // This requires a v1 header, because header.source is read below even when the message
        // does not match.
        var header = msg.HeaderV1()!;
        // Only replies (kind REP) to a matching protocol-support message can report a compatible
        // version.
        if(msg.IsValidProtocolSupportedMsg(protocolName) && (header.kind == Header.KindTypes.REP))
        {
            var body = (msg.body as MsgBodyIsProtocolSupported)!;
            // SupportedVersions is parsed as a string of several versions and checked against the
            // required version.
            compatibleVersion = ProtocolVersion.From.MultipleVersionsString(body.SupportedVersions).Matches(requiredVersion);
            friendlyName = body.ClientFriendlyName;
        }

        return new ProtocolMatch
        {
            VersionIsCompatible = compatibleVersion,
            ClientDispatcherName = header.source,
            ClientFriendlyName = string.IsNullOrEmpty(friendlyName) ? header.source : friendlyName
        };
    }
}
