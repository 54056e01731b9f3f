/*
 * Turns a JSON string into a message by reading its header, type, version and body fields. ACK and
 * NACK messages are returned without a body. Other messages take the body from the first decoder
 * that returns a non-null result.
 */
using System.Collections.Generic;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using Newtonsoft.Json.Linq;

namespace Dispatcher.Library.Json.Decoders
{
	internal class JsonMessageDecoder
	{
		public static IMessage GetMessage(string json, IEnumerable<IJsonBodyDecoder> bodyDecoders)
		{
			// Null, empty or whitespace-only input yields null instead of a parse attempt.
			if (string.IsNullOrWhiteSpace(json)) return null;

			var rawObject = JObject.Parse(json);
			var headerToken = rawObject["header"];
			var bodyToken = rawObject["body"];
			var messageType = rawObject["type"].ToObject<string>();
			var messageVersion = rawObject["version"].ToObject<int>();
			
			var header = headerToken.ToObject<Header>();
			// Acknowledgements skip body decoding entirely, so they never depend on a registered
			// body type.
			if (header.kind == Header.KindTypes.ACK || header.kind == Header.KindTypes.NACK)
			{
				return new Message()
				{
					header = header,
					type = messageType,
					version = messageVersion,
					body = null
				};
			}

			// Decoder order decides the result: the first non-null body wins.
			foreach (IJsonBodyDecoder decoder in bodyDecoders)
			{
				var body = decoder.DecodeMessageBody(bodyToken, messageType);
				if (body != null)
				{
					return new Message()
					{
						header = header,
						type = messageType,
						version = messageVersion,
						body = body
					};
				}
			}

			// No decoder recognised the body, so there is no message.
			return null;
		}
	}
}
