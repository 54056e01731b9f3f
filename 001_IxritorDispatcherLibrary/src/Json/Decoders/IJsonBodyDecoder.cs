/*
 * Decodes message bodies by type name; body classes are registered per type name and looked up
 * before decoding.
 */
using Ixritor.Dispatcher.Library.Json.Messages;
using Newtonsoft.Json.Linq;

namespace Ixritor.Dispatcher.Library.Json.Decoders
{
    public interface IJsonBodyDecoder
    {
        string SystemName { get; }

        void RegisterMsgBodyImplementation(string msgBodyType, System.Type bodyType);
        bool IsKnownMsgBodyType(string msgBodyType);

        IBody DecodeMessageBody(JToken jsonToken, string msgType);
    }
}
