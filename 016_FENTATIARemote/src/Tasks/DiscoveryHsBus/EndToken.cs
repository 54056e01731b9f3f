/*
 * Output token that ends the HsBus discovery. Its single integer Data has no short JSON key,
 * unlike the fields of the other tokens.
 */
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.DiscoveryHsBus;

public class EndToken : TaskOutputToken {
    public const string TokenTypeName = "DiscoveryHsBusEndToken";

    public EndToken() {
        TokenType = TokenTypeName;
    }

    public int Data { get; set; }
}
