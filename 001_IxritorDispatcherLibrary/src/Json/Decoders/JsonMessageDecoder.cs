using System.Collections.Generic;
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1;
using Newtonsoft.Json.Linq;

namespace Ixritor.Dispatcher.Library.Json.Decoders
{
    //
    // Called by the 'JsonMessageHelper'.
    //
    // All data bound to the Core are Items
    //
    //  Header (required) .............  info about the message.
    //  Body (optional) ...............  info content held by the message.
    //  Type (required) ...............  the type of message being delivered.
    //  Version (required) ............  version of the message type (different implementations).
    //
    // All data bound to streams (net-, IO-) are Messages.
    // Messages have an outer wrapper that frames data blocks in messages and strips headers off them.
    //
    internal class JsonMessageDecoder
    {
        /// <summary>
        /// Requires "type" and "version" keys and a "header" object; a missing key throws rather
        /// than returning null.
        /// </summary>
        public static IMessage GetMessage(string json, IEnumerable<IJsonBodyDecoder> bodyDecoders)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }

            // Throws on text that is not a JSON object.
            var jObj = ((JObject) JObject.Parse(json));

            var jHeader = jObj["header"];
            var jBody = jObj["body"];
            var type = jObj["type"].ToObject<string>();
            var version = jObj["version"].ToObject<int>();


            // Header must exist - this stage the body can be lazily loaded.
            var h = jHeader.ToObject<Header>();

            // Deliver all ACK/NACK messages
            if (h.kind == Header.KindTypes.ACK || h.kind == Header.KindTypes.NACK)
            {
                // ACK and NACK messages never carry a body and skip the body decoders.
                return new Message
                {
                    header = h,
                    type = type,
                    version = version,
                    body = null
                };
            }

            // Deliver all Requests/Replies
            foreach (var bodyDecoder in bodyDecoders)
            {
                // Decoders are tried in order and the first non-null body wins, so order sets
                // priority.
                var body = bodyDecoder.DecodeMessageBody(jBody, type);
                if (body != null)
                {
                    return new Message
                    {
                        header = h,
                        type = type,
                        version = version,
                        body = body
                    };
                }
            }

            // No decoder recognised the body, so callers must handle a null message.
            return null;
        }
    }
}
