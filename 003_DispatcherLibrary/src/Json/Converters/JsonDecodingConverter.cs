/*
 * Two-step decode conversion over a JSON token tagged with a message type. FromInputToken turns
 * the input item into a converted item. ToMessageBody then builds a body from the original item,
 * the converted item and the decoded object.
 */
using Dispatcher.Library.Json.Messages;

using Newtonsoft.Json.Linq;

namespace Dispatcher.Library.Json.Converters;

public interface IJsonDecodeConverter
{
	IJsonTokenItem FromInputToken( IJsonTokenItem item );
	IBody ToMessageBody( IJsonTokenItem originalItem , IJsonTokenItem convertedItem , object decodedFromJson );
}

public interface IJsonTokenItem
{
	JToken JsonToken { get; set; }
	string MsgType { get; set; }
}
