/*
 * Registers a JSON body decoder that maps messages of type "LegacyCommand" to
 * MsgBodyLegacyCommand. The type string matches the one SecureProxyFactory sets.
 */
using Dispatcher.Library.Json.Decoders;
using static Dispatcher.Library.Json.FluentSyntax.FluentJsonBodyDecoder;

namespace FENTATIA.Remote.SecureProxy.MessageBodies;

internal class JDecoderSecureProxyBodies : JsonBodyDecoder {

    public JDecoderSecureProxyBodies() {
        SystemName = nameof(JDecoderSecureProxyBodies);

        this.WillDecode()
            .BodyOfMessage("LegacyCommand").Using.Class<MsgBodyLegacyCommand>();
    }
}
