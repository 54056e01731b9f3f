/*
 * Output token that ends the Dali2Cmds task, identified only by its type name constant.
 */
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.Dali2Cmds;

public class EndToken : TaskOutputToken {
    public const string TokenTypeName = "EndTaskDali2CmdsToken";

    public EndToken() {
        TokenType = TokenTypeName;
    }
}
