/*
 * Output token that ends the Dali2Scan task, identified only by its type name constant.
 */
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.Dali2Scan;

public class EndToken : TaskOutputToken {
    public const string TokenTypeName = "EndTaskDali2ScanToken";

    public EndToken() {
        TokenType = TokenTypeName;
    }
}
