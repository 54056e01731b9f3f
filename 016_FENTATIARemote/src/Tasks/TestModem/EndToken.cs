using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.TestModem;

/// <summary>
/// Sent when the test modem ends; ErrorCode and ErrorInfo give the result.
/// </summary>
public class EndToken : TaskOutputToken
{
    public const string TokenTypeName = "TestModemEndToken";

    public EndToken()
    {
        TokenType = TokenTypeName;
    }
}
