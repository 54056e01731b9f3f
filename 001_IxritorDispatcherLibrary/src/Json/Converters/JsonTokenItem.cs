/*
 * Pairs a JSON token with its message type string so that converters can read or replace both
 * together.
 */
using Newtonsoft.Json.Linq;

namespace Ixritor.Dispatcher.Library.Json.Converters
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
