/*
 * Makes sure a decoder list covers the common message types. A null list becomes one
 * CommonMsgTypesBodyDecoder; otherwise a new JsonBodyDecoder is appended for each such type that
 * no decoder knows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;

namespace Ixritor.Dispatcher.Library.Json.Decoders
{
    public static class DecoderExtensions
    {
        public static IEnumerable<IJsonBodyDecoder> AsArray(this IJsonBodyDecoder decoder)
        {
            return new[] {decoder};
        }


        /// <summary>
        /// Returns the input sequence unchanged when any decoder already knows the type. Otherwise
        /// it copies the list and appends one new JsonBodyDecoder registered for just that type.
        /// </summary>
        private static IEnumerable<IJsonBodyDecoder> AddDecoderIfMissing(this IEnumerable<IJsonBodyDecoder> decoders,
            String msgBodyType,
            Type bodyType)
        {
            // Check for a handler
            var decoder = decoders.FirstOrDefault(d => d.IsKnownMsgBodyType(msgBodyType));
            if (decoder != null)
            {
                return decoders;
            }

            // No decoder registered for the type - add default handler as another decoder
            decoder = new JsonBodyDecoder();
            decoder.RegisterMsgBodyImplementation(msgBodyType, bodyType);

            var appendedDecoders = decoders.ToList();
            appendedDecoders.Add(decoder);
            return appendedDecoders;
        }

        // Check common classes were registered and add if not.
        public static IEnumerable<IJsonBodyDecoder> AddCommonDecodersIfMissing(this IEnumerable<IJsonBodyDecoder> decoders)
        {
            if (decoders == null)
            {
                return new CommonMsgTypesBodyDecoder().AsArray();
            }

            // Each call works on the list returned by the one before. So a list whose only decoder
            // knows log comes back with three added decoders, one each for PingMessage, quit and
            // subscribe.
            decoders = decoders.AddDecoderIfMissing("PingMessage", typeof(MsgBodyPing));
            decoders = decoders.AddDecoderIfMissing("log", typeof(MsgBodyLog));
            decoders = decoders.AddDecoderIfMissing("quit", typeof(MsgBodyQuit));
            decoders = decoders.AddDecoderIfMissing("subscribe", typeof(MsgBodySubscribe));
            return decoders;
        }
    }
}
