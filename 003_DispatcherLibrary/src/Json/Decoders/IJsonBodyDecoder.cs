/*
 * Decoder that maps message type names to body classes: types are registered with a System.Type,
 * checked with IsKnownMsgBodyType, and used to decode a JSON token into an IBody.
 */
using System;

using Dispatcher.Library.Json.Messages;

using Newtonsoft.Json.Linq;

namespace Dispatcher.Library.Json.Decoders;

public interface IJsonBodyDecoder
{
	string SystemName { get; }

	void RegisterMsgBodyImplementation( string msgBodyType , Type bodyType );
	bool IsKnownMsgBodyType( string msgBodyType );

	IBody DecodeMessageBody( JToken jsonToken , string msgType );
}
