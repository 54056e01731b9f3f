using System;
using System.Collections.Generic;
using Dispatcher.Library.Json.Converters;
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json.Linq;
using ICoreBody = Dispatcher.Library.Json.Messages.IBody;

namespace Dispatcher.Library.Json.Decoders
{
	/// <summary>
	/// Decodes a message body by looking up the CLR type registered for its message type and
	/// deserialising the JSON token into it. TokenConverter can rewrite the token and type before
	/// the lookup and wrap the result afterwards; the default passes both through unchanged.
	/// </summary>
	public class JsonBodyDecoder : IJsonBodyDecoder
	{
		public string SystemName { get; protected set; }

		protected IJsonDecodeConverter TokenConverter { get; set; } = new JsonDecodePassthrough();
		protected IDictionary<string, Type> _knownBodyTypes = new Dictionary<string, Type>();


		public void RegisterMsgBodyImplementation(string msgBodyType, Type bodyType)
		{
			// Registering the same message type again replaces the earlier type.
			_knownBodyTypes[msgBodyType] = bodyType;
		}

		public bool IsKnownMsgBodyType(string msgBodyType)
		{
			return _knownBodyTypes.ContainsKey(msgBodyType);
		}

		public ICoreBody DecodeMessageBody(JToken jsonToken, string msgType)
		{
			var originalItem = new JsonTokenItem(jsonToken, msgType);
			var convertedItem = TokenConverter.FromInputToken(originalItem);
			// An unknown type returns null, which lets JsonMessageDecoder try the next decoder.
			if (convertedItem == null || !_knownBodyTypes.ContainsKey(convertedItem.MsgType)) return null;
			
			Type decodedType = _knownBodyTypes[convertedItem.MsgType];
			// A type registered as null is treated as unknown.
			if (decodedType == null) return null;

			var decodedFromJson = convertedItem.JsonToken.ToObject(decodedType);
			return TokenConverter.ToMessageBody(
				originalItem,
				convertedItem,
				decodedFromJson
			);
		}
	}
}
