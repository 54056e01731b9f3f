/*
 * Output token for the activation end. It carries only its type name, which is public as a
 * constant so receivers can compare it with TokenType.
 */
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.Activation;

public class ActivationEndToken : TaskOutputToken {
    public const string TokenTypeName = "ActivationEndToken";

    public ActivationEndToken() {
        TokenType = TokenTypeName;
    }
}
