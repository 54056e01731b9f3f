using Dispatcher.Library.Json.Decoders;

namespace FENTATIA.Remote.Masters.MessageBodies
{
    /// <summary>
    /// Decoder of the sub-master message bodies; no sub-master body is registered yet.
    /// </summary>
    internal class JDecoderMasterBodies : JsonBodyDecoder
    {
        public JDecoderMasterBodies()
        {
            SystemName = "JDecoderMasterBodies";
        }
    }
}
