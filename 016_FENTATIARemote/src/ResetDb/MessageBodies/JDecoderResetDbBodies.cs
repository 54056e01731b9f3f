/*
 * Registers a JSON body decoder that maps messages of type "GetResetDbStatus" to
 * MsgBodyGetResetDbStatus. The type string must match the one ResetDbMessageFactory puts in its
 * messages.
 */
using Dispatcher.Library.Json.Decoders;
using static Dispatcher.Library.Json.FluentSyntax.FluentJsonBodyDecoder;

namespace FENTATIA.Remote.ResetDb.MessageBodies;

internal class JDecoderResetDbBodies : JsonBodyDecoder {

    public JDecoderResetDbBodies() {
        SystemName = nameof(JDecoderResetDbBodies);

        this.WillDecode()
            .BodyOfMessage("GetResetDbStatus").Using.Class<MsgBodyGetResetDbStatus>();
    }
}
