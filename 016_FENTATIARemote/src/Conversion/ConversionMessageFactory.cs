/*
 * Builds the version-1 ConversionElement request message addressed to SxTool, pairing a request
 * header with an empty conversion-element body.
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using FENTATIA.Remote.Conversion.MessageBodies;

namespace FENTATIA.Remote.Conversion
{
    public class ConversionMessageFactory
    {
        /// <summary>
        /// The default target applies only when no argument is given; the one caller here passes
        /// SxTool explicitly.
        /// </summary>
        static private IHeaderV1 GetDefaultHeader(string targetProcess = "SxTool")
        {
            return new Header()
            {
                kind = Header.KindTypes.REQ,
                destination = targetProcess,
            };
        }

        static public IMessage GetConversionElementMsg()
        {
            return new Message()
            {
                type = "ConversionElement",
                version = 1,
                header = GetDefaultHeader("SxTool"),
                body = new MsgBodyConversionElement()
            };
        }
    }
}
