using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.TestMail;

/// <summary>
/// Sent when the test mail ends; ErrorCode and ErrorInfo give the result.
/// </summary>
public class EndToken : TaskOutputToken
{
    public const string TokenTypeName = "TestMailEndToken";

    public EndToken()
    {
        TokenType = TokenTypeName;
    }
}
