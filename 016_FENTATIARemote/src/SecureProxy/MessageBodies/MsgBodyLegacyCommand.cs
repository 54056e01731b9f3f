/*
 * Body of a LegacyCommand message: a raw byte array, set once through the constructor and stored
 * as given.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.SecureProxy.MessageBodies;

public class MsgBodyLegacyCommand : IBody {
    public  byte[] LegacyCommand { get; }

    public MsgBodyLegacyCommand(byte[] legacyCommand) {
        LegacyCommand = legacyCommand;
    }
}
