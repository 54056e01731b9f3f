/*
 * Pairs a JSON token with the message type it should be decoded as.
 */
using Newtonsoft.Json.Linq;

namespace Dispatcher.Library.Json.Converters
{
	public class JsonTokenItem : IJsonTokenItem
	{
		public JToken JsonToken { get; set; }
		public string MsgType { get; set; }

		public JsonTokenItem(JToken jsonToken, string msgType)
		{
			JsonToken = jsonToken;
			MsgType = msgType;
		}
	}
}
