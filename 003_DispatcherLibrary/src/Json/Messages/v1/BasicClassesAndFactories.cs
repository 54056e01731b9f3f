/*
 * Builds version 1 messages for the ping, log, subscribe, protocol-support and quit types. Each
 * builder sets the type name and version 1, creates a new Header with a kind and destination, and
 * fills a matching body. The two protocol-support reply builders work from a received request:
 * they copy its protocol name, address the reply to the request's source and call SetAsReplyTo.
 * That call sets the reply's repId to the request id and its kind to REP. Header defines the v1
 * header fields and the kind values.
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Dispatcher.Library.Protocols;

namespace Dispatcher.Library.Json.Messages.v1;

//Factory for messages
public static class CommonMsgTypesFactory
{

    // ------------------- Ping (not a reply) ---------------
    static public IMessage GetPingMessage(string destination, int pingCount, Header.KindTypes kindType = Header.KindTypes.REQ)
    {
        // No timestamp is set here; of these builders, only the log message fills one.
        return
        new Message
        {
            type = "PingMessage",
            version = 1,
            header = new Header { kind = kindType, destination = destination },
            body = new MsgBodyPing { Count = pingCount }
        };
    }

    // ------------------- Log (not a reply) ---------------

    static public IMessage GetLogMessage(string destination,
                                        string userMessage = "",
                                        string systemMessage = "",
                                        MsgBodyLog.LogLevel logLevel = MsgBodyLog.LogLevel.INFO,
                                        Header.KindTypes kindType = Header.KindTypes.REQ)
    {
        return
        new Message
        {
            type = "log",
            version = 1,
            header = new Header { destination = destination, timestamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), kind = kindType },
            body = new MsgBodyLog { Level = logLevel, UserMessage = userMessage, SystemMessage = systemMessage }
        };
    }

    // ------------------- Subscribe / Unsubscribe (not a reply) ---------------

    private static IMessage GetSubscribeMessage(string clientName,
                                                 string socketName,
                                                 bool subscribe,
                                                 Header.KindTypes kindType = Header.KindTypes.REQ)
    {
        // Subscribe and unsubscribe share this builder; the flag goes into the body's Subscribe
        // field.
        return
        new Message
        {
            type = "subscribe",
            version = 1,
            header = new Header { kind = kindType, destination = clientName },
            body = new MsgBodySubscribe { SocketName = socketName, Subscribe = subscribe }
        };
    }
    static public IMessage GetSubscribeMessage(string clientName, string socketName, Header.KindTypes kindType = Header.KindTypes.REQ) =>
        GetSubscribeMessage(clientName, socketName, true, kindType);

    /// <summary>
    /// Unsubscribing sends an empty socket name with the flag set to false.
    /// </summary>
    static public IMessage GetUnsubscribeMessage(string clientName, Header.KindTypes kindType = Header.KindTypes.REQ) =>
        GetSubscribeMessage(clientName, string.Empty, false, kindType);

    // ------------------- IsProtocolSupported (not a reply) ---------------

    private static IMessage GetIsProtocolSupportedMessage(string protocolName,
                                                    string destination,
                                                    string supportedVersions,
                                                    string clientFriendlyName)
    {
        // The kind is REQ at first even for replies, and SetAsReplyTo later changes it to REP.
        return
        new Message
        {
            type = "IsProtocolSupported",
            version = 1,
            //Header is meant to be send with kinde REQ
            header = new Header
            {
                kind = Header.KindTypes.REQ,
                destination = destination
            },
            body = new MsgBodyIsProtocolSupported {
                ProtocolName = protocolName,
                SupportedVersions = supportedVersions,
                ClientFriendlyName = clientFriendlyName ?? string.Empty
            }
        };
    }
    /// <summary>
    /// The request carries "*" as the default destination and no versions.
    /// </summary>
    static public IMessage GetIsProtocolSupportedMessage(string protocolName, string destination = "*")
        => GetIsProtocolSupportedMessage(protocolName, destination, null, null);

    /// <summary>
    /// This returns null when the body is not a protocol-support body. The reply carries no
    /// versions, which is how it differs from GetProtocolSupportedReply.
    /// </summary>
    public static IMessage? GetProtocolNotSupportedReply(this IMessage msg)
    {
        IMessage? r = null;
        //Factory knows about v1 messages!!! (maybe this should be moved in factory?)
        if(msg.body is MsgBodyIsProtocolSupported bodyProtolSupported)
        {
            // The request must carry a v1 header, because its source becomes the reply's
            // destination.
            r = GetIsProtocolSupportedMessage(bodyProtolSupported.ProtocolName, msg.HeaderV1()!.source, null, null)
                .SetAsReplyTo(msg);
        }
        return r;
    }
    public static IMessage? GetProtocolSupportedReply(this IMessage msg, IEnumerable<IProtocolVersion> supportedProtocolVersions = null, string clientFriendlyName = null)
    {
        IMessage? r = null;
        //Factory knows about v1 messages!!! (maybe this should be moved in factory?)
        if(msg.body is MsgBodyIsProtocolSupported msgBody)
        {
            // With no version list, the reply advertises ProtocolVersion.Any.
            var versionsStr = supportedProtocolVersions?.ToVersionsString() ?? ProtocolVersion.Any.Version.ToVersionString()!;
            r = GetIsProtocolSupportedMessage(msgBody.ProtocolName, msg.HeaderV1()!.source, versionsStr, clientFriendlyName)
                .SetAsReplyTo(msg);
        }
        return r;
    }

    // ------------------- Quit (not a reply) ---------------

    static public IMessage GetQuitMessage(string destination, Header.KindTypes kindType = Header.KindTypes.REQ)
    {
        return
        new Message
        {
            type = "quit",
            version = 1,
            header = new Header { kind = kindType, destination = destination },
            body = new MsgBodyQuit()
        };
    }

}


/// <summary>
/// The v1 header: id and repId default to 0 until set, and SetAsReplyTypeTo fills repId with the
/// request's id.
/// </summary>
public class Header : IHeaderV1, IHeader
{
    public Header()
    {
        // Every header built here starts with this fixed source string unless the caller
        // overwrites it.
        source = "SxTool";
    }
    public string destination { get; set; }
    public long id { get; set; }
    public string source { get; set; }
    public int timestamp { get; set; }
    public long repId { get; set; }
    public KindTypes kind { get; set; }
    public int priority { get; set; }

    /// <summary>
    /// Without a string converter, Newtonsoft.Json writes these as numbers: REQ 0, REP 1, ACK 2,
    /// NACK 3.
    /// </summary>
    public enum KindTypes { REQ = 0, REP, ACK, NACK };
}
