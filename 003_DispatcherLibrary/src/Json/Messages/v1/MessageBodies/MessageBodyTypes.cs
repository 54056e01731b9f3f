/*
 * Defines body classes for the v1 message types, plus a decoder that maps all five type names to
 * their body classes. The type strings registered in the decoder match the type values set by the
 * message factory. The JSON attributes fix the short property names and the text form of the log
 * level used on the wire.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dispatcher.Library.Json.Messages.v1.MessageBodies;

public class CommonMsgTypesBodyDecoder : Decoders.JsonBodyDecoder
{
    public CommonMsgTypesBodyDecoder() : base()
    {
        SystemName = "CommonMsgTypesBodyDecoder";
        // Each line runs the fluent chain on this decoder and maps one type name to one body
        // class.
        FluentSyntax.FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("PingMessage").Using.Class<MsgBodyPing>();
        FluentSyntax.FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("log").Using.Class<MsgBodyLog>();
        FluentSyntax.FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("quit").Using.Class<MsgBodyQuit>();
        FluentSyntax.FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("subscribe").Using.Class<MsgBodySubscribe>();
        FluentSyntax.FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("IsProtocolSupported").Using.Class<MsgBodyIsProtocolSupported>();
    }
}

public class MsgBodyIsProtocolSupported : IBody
{
    /// <summary>
    /// These public fields have no JsonProperty, so Newtonsoft.Json uses the field names as
    /// written.
    /// </summary>
    public string ProtocolName;
    public string SupportedVersions;
    public string ClientFriendlyName;
}

public class MsgBodyLog : IBody
{
    /// <summary>
    /// The converter writes levels by name, for example "INFO" instead of 3.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum LogLevel { FATAL = 0, ERROR, WARN, INFO, TRACE };

    [JsonProperty("level")]
    public LogLevel Level { get; set; }

    [JsonProperty("usrmsg")]
    public string UserMessage { get; set; }
    
    [JsonProperty("sysmsg")]
    public string SystemMessage { get; set; }

}

public class MsgBodyPing : IBody
{
    [JsonProperty("count")]
    public int Count { get; set; }
}

class MsgBodyQuit : IBody
{
}


class MsgBodySubscribe : IBody
{
    [JsonProperty("socketname")]
    public string SocketName { get; set; } = null!;

    /// <summary>
    /// The "new" key carries the subscribe flag, which defaults to true.
    /// </summary>
    [JsonProperty("new")]
    public bool Subscribe { get; set; } = true;
}
