/*
 * Builds the standard v1 messages: ping, log, subscribe and unsubscribe, quit, and
 * protocol-support questions and replies. Each sets the type name that CommonMsgTypesBodyDecoder
 * maps back to a body class, version 1, a Header with destination and kind, and the matching body.
 * Ids and the real source are not set here; MessageSender.PrepareMessageToSend assigns them, and
 * until then the Header constructor's default source applies. Replies are built as requests and
 * then turned into replies by SetAsReplyTo, which copies the question's id and sets kind REP.
 */
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Ixritor.Dispatcher.Library.Protocols;
using System;
using System.Collections.Generic;

namespace Ixritor.Dispatcher.Library.Json.Messages.v1
{
    public static class CommonMsgTypesFactory
    {
        /// <summary>
        /// Creates a ping message for IHeaderV1.
        /// </summary>
        /// <param name="destination"></param>
        /// <param name="pingCount"></param>
        /// <returns></returns>
        public static IMessage GetPingMessage(
            string destination,
            int pingCount,
            Header.KindTypes kindType = Header.KindTypes.REQ)
        {
            // No timestamp is set, unlike log messages.
            return new Message()
            {
                type = "PingMessage",
                version = 1,
                header = new Header()
                {
                    kind = kindType,
                    destination = destination,
                },
                body = new MsgBodyPing()
                {
                    Count = pingCount,
                },
            };
        }

        /// <summary>
        /// Timestamp is the current Unix time in seconds, cast to int.
        /// </summary>
        public static IMessage GetLogMessage(
            string destination, string userMessage = "", string systemMessage = "",
            MsgBodyLog.LogLevel logLevel = MsgBodyLog.LogLevel.INFO,
            Header.KindTypes kindType = Header.KindTypes.REQ)
        {
            return new Message()
            {
                type = "log",
                version = 1,
                header = new Header()
                {
                    destination = destination,
                    timestamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                    kind = kindType,
                },
                body = new MsgBodyLog()
                {
                    Level = logLevel,
                    UserMessage = userMessage,
                    SystemMessage = systemMessage,
                },
            };
        }

        /// <summary>
        /// Shared builder for both public variants; the subscribe flag is written to the body's
        /// "new" property.
        /// </summary>
        private static IMessage GetSubscribeMessage(
            string clientName, string socketName, bool subscribe,
            Header.KindTypes kindType = Header.KindTypes.REQ)
        {
            return new Message()
            {
                type = "subscribe",
                version = 1,
                header = new Header()
                {
                    kind = kindType,
                    destination = clientName,
                },
                body = new MsgBodySubscribe()
                {
                    SocketName = socketName,
                    Subscribe = subscribe
                },
            };
        }

        public static IMessage GetSubscribeMessage(string clientName, string socketName,
            Header.KindTypes kindType = Header.KindTypes.REQ)
        {
            return GetSubscribeMessage(clientName, socketName, true, kindType);
        }

        public static IMessage GetUnsubscribeMessage(string clientName,
            Header.KindTypes kindType = Header.KindTypes.REQ)
        {
            // Unsubscribing sends an empty socket name with the flag false.
            return GetSubscribeMessage(clientName, string.Empty, false, kindType);
        }

        /// <summary>
        /// Quit message
        /// </summary>
        /// <param name="destination"></param>
        /// <returns></returns>
        public static IMessage GetQuitMessage(string
            destination, Header.KindTypes kindType = Header.KindTypes.REQ)
        {
            // Type "quit", version 1 and an empty MsgBodyQuit body are exactly what IsValidQuitMsg
            // checks.
            return new Message()
            {
                type = "quit",
                version = 1,
                header = new Header()
                {
                    kind = kindType,
                    destination = destination,
                },
                body = new MsgBodyQuit(),
            };
        }
        
        /// <summary>
        /// Kind is always REQ here; a null friendly name becomes an empty string, while null
        /// versions stay null.
        /// </summary>
        private static IMessage GetIsProtocolSupportedMessage(string protocolName, string destination,
            string supportedVersions, string clientFriendlyName)
        {
            return new Message()
            {
                type = "IsProtocolSupported",
                version = 1,
                header = new Header()
                {
                    kind = Header.KindTypes.REQ,
                    destination = destination,
                },
                body = new MsgBodyIsProtocolSupported()
                {
                    ProtocolName = protocolName,
                    SupportedVersions = supportedVersions,
                    ClientFriendlyName = clientFriendlyName ?? string.Empty,
                },
            };
        }

        /// <summary>
        /// A question carries no versions; the default destination "*" is passed through unchanged.
        /// </summary>
        public static IMessage GetIsProtocolSupportedMessage(string protocolName, string destination = "*")
        {
            return GetIsProtocolSupportedMessage(protocolName, destination, null, null);
        }

        /// <summary>
        /// Returns null unless the message body is a protocol-support body.
        /// </summary>
        public static IMessage GetProtocolNotSupportedReply(this IMessage msg)
        {
            IMessage reply = null;
            if (msg.body is MsgBodyIsProtocolSupported body)
            {
                // Addressed back to the asker's source, with no supported versions listed.
                reply = GetIsProtocolSupportedMessage(body.ProtocolName, msg.HeaderV1().source, null, null);
                reply.SetAsReplyTo(msg);
            }
            return reply;
        }

        public static IMessage GetProtocolSupportedReply(this IMessage msg,
            IEnumerable<IProtocolVersion> supportedProtocolVersions = null, string clientFriendlyName = null)
        {
            IMessage reply = null;
            if (msg.body is MsgBodyIsProtocolSupported body)
            {
                // With no version list given, the reply advertises the "any" version.
                var versionsStr = supportedProtocolVersions?.ToVersionsString()
                    ?? ProtocolVersion.Any.Version.ToVersionString(); // supports "any"
                reply = GetIsProtocolSupportedMessage(body.ProtocolName, msg.HeaderV1().source,
                    versionsStr, clientFriendlyName);
                // Turns the REQ built above into a REP carrying the question's id.
                reply.SetAsReplyTo(msg);
            }
            return reply;
        }
    }
}
