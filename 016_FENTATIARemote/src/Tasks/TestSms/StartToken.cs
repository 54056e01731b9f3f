using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.TestSms;

/// <summary>
/// Starts a test text message sent by the controller.
/// </summary>
public class StartToken : TaskInputToken
{
    public const string TokenTypeName = "TestSmsStartToken";

    public StartToken(string phone)
    {
        TokenType = TokenTypeName;
        Phone = phone;
    }

    public string Phone { get; set; }
}
