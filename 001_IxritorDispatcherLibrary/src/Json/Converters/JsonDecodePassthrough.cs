/*
 * Default converter for JsonBodyDecoder. It hands the input token on unchanged and casts the
 * decoded object with as, so an object that is not an IBody becomes null.
 */
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;

namespace Ixritor.Dispatcher.Library.Json.Converters
{
    public class JsonDecodePassthrough : IJsonDecodeConverter
    {
        public IJsonTokenItem FromInputToken(IJsonTokenItem item)
        {
            return item;
        }

        public IBody ToMessageBody(IJsonTokenItem originalItem, IJsonTokenItem convertedItem, object decodedFromJson)
        {
            return decodedFromJson as IBody;
        }
    }
}
