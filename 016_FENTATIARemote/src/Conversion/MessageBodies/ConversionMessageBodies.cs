/*
 * Defines the body of a ConversionElement message and registers a decoder that maps incoming
 * bodies with that type name to it; the body carries owner and naming data plus a list of element
 * assets.
 */
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.FluentSyntax;
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.Conversion.MessageBodies
{
    public class ElementAsset
    {
        public long Id { get; set; }
        public long OwnerId { get; set; }
        public string SystemName { get; set; }
        public string UserName { get; set; }
    }

    class JDecoderConversionBodies : JsonBodyDecoder
    {
        public JDecoderConversionBodies()
        {
            SystemName = nameof(JDecoderConversionBodies);
            // Links the type string used by the factory to this body class, so the two strings
            // must stay equal.
            this.WillDecode()
                .BodyOfMessage("ConversionElement").Using.Class<MsgBodyConversionElement>();
        }
    }

    public class MsgBodyConversionElement : IBody
    {
        public MsgBodyConversionElement()
        {
            Assets = new List<ElementAsset>();
        }

        public long OwnerId { get; set; }
        public string SystemName { get; set; }
        public string UserName { get; set; }
        public long ExportedId { get; set; }
        public bool Exported { get; set; }
        public List<ElementAsset> Assets { get; set; }
    }
}
