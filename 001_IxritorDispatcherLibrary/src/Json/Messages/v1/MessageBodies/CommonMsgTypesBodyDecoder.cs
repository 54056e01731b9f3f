/*
 * Registers the body classes for the five common v1 message types, keyed by the same type names
 * CommonMsgTypesFactory writes, so a decoded message of one of those types gets its matching typed
 * body.
 */
using Ixritor.Dispatcher.Library.Json.Decoders;
using Ixritor.Dispatcher.Library.Json.FluentSyntax;

namespace Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies
{
    public class CommonMsgTypesBodyDecoder : JsonBodyDecoder
    {
        public CommonMsgTypesBodyDecoder() : base()
        {
            SystemName = "CommonMsgTypesBodyDecoder";

            // Decoding rules
            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("PingMessage").Using.Class<MsgBodyPing>();

            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("log").Using.Class<MsgBodyLog>();

            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("quit").Using.Class<MsgBodyQuit>();

            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("subscribe").Using.Class<MsgBodySubscribe>();

            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("IsProtocolSupported").Using.Class<MsgBodyIsProtocolSupported>();
        }
    }
}
