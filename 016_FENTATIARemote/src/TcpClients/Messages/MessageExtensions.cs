/*
 * Reads V1 header fields and legacy command bytes from dispatcher messages, so callers need no
 * type checks of their own.
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using FENTATIA.Remote.SecureProxy.MessageBodies;

namespace FENTATIA.Remote.TcpClients.Messages
{
    public static class MessageExtensions
    {
        /// <summary>
        /// A header that is not an IHeaderV1 gives 0, so 0 also stands for unknown. The other two
        /// header readers below follow the same rule.
        /// </summary>
        public static long IdMessageHeader(this IHeader header)
        {
            if (header is IHeaderV1)
            {
                return (header as IHeaderV1).id;
            }

            return 0;
        }

        public static long RepIdMessageHeader(this IHeader header)
        {
            if (header is IHeaderV1)
            {
                return (header as IHeaderV1).repId;
            }

            return 0;
        }

        public static int TimeStampMessageHeader(this IHeader header)
        {
            if (header is IHeaderV1)
            {
                return (header as IHeaderV1).timestamp;
            }

            return 0;
        }

        public static byte[] GetLegacyCommand(this IMessage message)
        {
            // Null when the body is not a MsgBodyLegacyCommand, which includes a null body.
            var legacyCmdBody = message.body as MsgBodyLegacyCommand;
            if (legacyCmdBody != null)
            {
                return legacyCmdBody.LegacyCommand;
            }

            return null;
        }
    }
}
