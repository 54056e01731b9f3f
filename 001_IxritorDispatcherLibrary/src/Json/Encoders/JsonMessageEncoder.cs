/*
 * Turns an IMessage into JSON using Json.NET's default serializer settings.
 */
using Ixritor.Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace Ixritor.Dispatcher.Library.Json.Encoders
{
    public class JsonMessageEncoder
    {
        public static string GetJson(IMessage m)
        {
            return JsonConvert.SerializeObject(m);
        }
    }
}
