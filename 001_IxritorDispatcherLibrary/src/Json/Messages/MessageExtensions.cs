/*
 * Adds v1 helpers on IMessage: reading the v1 header, marking a message as reply, ack or nack to
 * another, serialising to the framed JSON string the receiving helper expects, and recognising
 * quit and protocol-support messages. The protocol check feeds TryProtocolSupportedMatchFor, which
 * turns a reply into a match result describing the answering client.
 */
using Ixritor.Dispatcher.Library.Json.Encoders;
using Ixritor.Dispatcher.Library.Json.Helpers;
using Ixritor.Dispatcher.Library.Json.Messages.v1;
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Ixritor.Dispatcher.Library.Protocols;

namespace Ixritor.Dispatcher.Library.Json.Messages
{
    public static class MessageExtensions
    {
        /// <summary>
        /// Returns null when the header is missing or is not a v1 header.
        /// </summary>
        public static IHeaderV1 HeaderV1(this IMessage msg)
        {
            return msg.header as IHeaderV1;
        }

        /// <summary>
        /// Copies the question's id into repId and sets the kind; if either message is null or
        /// lacks a v1 header nothing changes. The same msg is returned for chaining.
        /// </summary>
        private static IMessage SetAsReplyTypeTo(this IMessage msg, IMessage asReplyTo,
            Header.KindTypes replyType)
        {
            IHeaderV1 thiz = msg != null ? msg.HeaderV1() : null;
            IHeaderV1 qst = asReplyTo != null ? asReplyTo.HeaderV1() : null;

            if (thiz != null && qst != null)
            {
                thiz.repId = qst.id;
                thiz.kind = replyType;
            }

            return msg;
        }

        public static IMessage SetAsReplyTo(this IMessage msg, IMessage asReplyTo)
        {
            return msg.SetAsReplyTypeTo(asReplyTo, Header.KindTypes.REP);
        }

        public static IMessage SetAsAckTo(this IMessage msg, IMessage asAckTo)
        {
            return msg.SetAsReplyTypeTo(asAckTo, Header.KindTypes.ACK);
        }

        public static IMessage SetAsNackTo(this IMessage msg, IMessage asNackTo)
        {
            return msg.SetAsReplyTypeTo(asNackTo, Header.KindTypes.NACK);
        }

        /// <summary>
        /// Converts a message object to a JSON string,
        /// including the header and footer characters
        /// so that the message can be decoded by the JSON message helper upon reception
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string ToRawJsonString(this IMessage msg)
        {
            var encodedMessage = JsonMessageEncoder.GetJson(msg);
            // Header and footer are added after encoding so they wrap the complete JSON text.
            return JsonMessageHelper.AddHeaderAndFooter(encodedMessage);
        }

        /// <summary>
        /// Checks whether this is a v1 Quit message, which signals a dispatcher-client to deactivate.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool IsValidQuitMsg(this IMessage msg)
        {
            // All three must hold: version 1, type name "quit" and a body that is a MsgBodyQuit.
            if (msg.version != 1)
            {
                return false;
            }
            else if (msg.type != "quit")
            {
                return false;
            }
            else if (!(msg.body is MsgBodyQuit))
            {
                return false;
            }

            return true;
        }

        public static bool IsValidProtocolSupportedMsg(this IMessage msg, string protocolName = null)
        {
            if (msg.version != 1)
            {
                return false;
            }

            if (msg.type != "IsProtocolSupported")
            {
                return false;
            }

            // Stays false unless both the requested and the body's protocol names are non-empty
            // and equal, so passing no name always gives false.
            var result = false;
            if (msg.body is MsgBodyIsProtocolSupported body)
            {
                if (!string.IsNullOrEmpty(protocolName) && !string.IsNullOrEmpty(body.ProtocolName))
                {
                    result = body.ProtocolName == protocolName;
                }
            }

            return result;
        }

        public static IProtocolMatch TryProtocolSupportedMatchFor(this IMessage msg, string protocolName, IProtocolVersion requiredVersion)
        {
            string details = null;
            bool versionCompat = false;

            var myHeader = msg.HeaderV1();
            // Only a v1 reply for the named protocol is examined; otherwise the match reports
            // incompatible and no friendly name from the body.
            if (msg.IsValidProtocolSupportedMsg(protocolName) &&
                myHeader.kind == Header.KindTypes.REP)
            {
                MsgBodyIsProtocolSupported body = msg.body as MsgBodyIsProtocolSupported;
                // The body's versions string is parsed and compared with the required version.
                versionCompat = ProtocolVersion.From.MultipleVersionsString(body.SupportedVersions).Matches(requiredVersion);
                details = body.ClientFriendlyName;
            }

            // The header source is always the dispatcher name, and also the friendly name when the
            // body gives none.
            return new ProtocolMatch()
            {
                VersionIsCompatible = versionCompat,
                ClientDispatcherName = myHeader.source,
                ClientFriendlyName = string.IsNullOrEmpty(details) ? myHeader.source : details,
            };
        }
    }
}
