/*
 * Decodes a body by finding the CLR type registered for the message type and letting Json.NET fill
 * that type from the token. The converter may rewrite the token and type first, and it wraps the
 * result afterwards.
 */
using System;
using System.Collections.Generic;
using Ixritor.Dispatcher.Library.Json.Converters;
using Ixritor.Dispatcher.Library.Json.Messages;
using Newtonsoft.Json.Linq;

namespace Ixritor.Dispatcher.Library.Json.Decoders
{
    public class JsonBodyDecoder : IJsonBodyDecoder
    {

        protected IJsonDecodeConverter TokenConverter { get; set; } = new JsonDecodePassthrough();

        protected IDictionary<string, Type> _knownBodyTypes = new Dictionary<string, Type>();

        #region Implementation of IJsonBodyDecoder
        public String SystemName { get; protected set; }

        public void RegisterMsgBodyImplementation(String msgBodyType, Type bodyType)
        {
            // Assigning through the indexer means that registering a type again overwrites the
            // earlier type instead of throwing.
            _knownBodyTypes[msgBodyType] = bodyType;
        }

        public Boolean IsKnownMsgBodyType(String msgBodyType)
        {
            return _knownBodyTypes.ContainsKey(msgBodyType);
        }

        #region used for incoming messages by JsonMessageHelper
        public IBody DecodeMessageBody(JToken jsonToken, String msgType)
        {
            // Step one - preprocessor to decoding.
            var item = new JsonTokenItem(jsonToken, msgType);
            var converted = TokenConverter.FromInputToken(item);

            // Null signals that this decoder cannot handle the type, so JsonMessageDecoder, which
            // loops over the decoders, moves on to the next one.
            if (converted == null || !_knownBodyTypes.ContainsKey(converted.MsgType))
            {
                return null;
            }

            var bodyType = _knownBodyTypes[converted.MsgType];
            // A type registered as null counts as known to IsKnownMsgBodyType, yet it still yields
            // no body here.
            if (bodyType == null)
            {
                return null;
            }

            // Step two - convert to type.
            var decodedTypeFromJson = converted.JsonToken.ToObject(bodyType);
            return TokenConverter.ToMessageBody(item, converted, decodedTypeFromJson);
        }
        #endregion
        #endregion
    }
}
