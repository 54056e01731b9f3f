/*
 * Input token that starts the Dali2ScanGws task; it carries no values beyond its type name.
 */
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.Dali2ScanGws;

public class StartToken : TaskInputToken {

    public StartToken() {
        TokenType = "StartTaskDali2ScanGwsToken";
    }
}
