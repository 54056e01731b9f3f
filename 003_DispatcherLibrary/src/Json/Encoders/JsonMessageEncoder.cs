/*
 * Turns a message into JSON text using Newtonsoft.Json's default settings.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace Dispatcher.Library.Json.Encoders;

public class JsonMessageEncoder
{
    public static string GetJson(IMessage m) => JsonConvert.SerializeObject(m);
}
