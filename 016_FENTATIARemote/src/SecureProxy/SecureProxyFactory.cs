/*
 * Wraps a raw byte array in a LegacyCommand request message, addressed by default to
 * "ConfigToolServer".
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using FENTATIA.Remote.SecureProxy.MessageBodies;

namespace FENTATIA.Remote.SecureProxy;

public class SecureProxyFactory {

    /// <summary>
    /// Unlike ResetDbMessageFactory, this method assigns no id, so the header keeps whatever
    /// default Header gives it.
    /// </summary>
    private static IHeaderV1 GetDefaultHeader(string targetProcess = "ConfigToolServer") {
        return new Header {
            kind = Header.KindTypes.REQ,
            destination = targetProcess
        };
    }

    public static IMessage LegacyCommandMsg(byte[] legacyCommand) {
        return new Message {
            type = "LegacyCommand",
            version = 1,
            header = GetDefaultHeader(),
            body = new MsgBodyLegacyCommand(legacyCommand)
        };
    }
}
