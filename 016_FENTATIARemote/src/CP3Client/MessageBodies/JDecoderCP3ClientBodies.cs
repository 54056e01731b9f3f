/*
 * Registers body decoding for CP3 messages. The constructor names the decoder and declares only
 * the "CP3MsgDispVal" type, with the NullPointer option instead of a body class.
 */
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.FluentSyntax;

namespace FENTATIA.Remote.CP3Client.MessageBodies
{
    class JDecoderCP3ClientBodies : JsonBodyDecoder
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public JDecoderCP3ClientBodies()
        {
            SystemName = "JDecoderCP3ClientBodies";

            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("CP3MsgDispVal").Using.NullPointer();
        }
    }
}
