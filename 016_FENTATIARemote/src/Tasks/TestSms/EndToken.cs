using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.TestSms;

/// <summary>
/// Sent when the test text message ends; ErrorCode and ErrorInfo give the result.
/// </summary>
public class EndToken : TaskOutputToken
{
    public const string TokenTypeName = "TestSmsEndToken";

    public EndToken()
    {
        TokenType = TokenTypeName;
    }
}
